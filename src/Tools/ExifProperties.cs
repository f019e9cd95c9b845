using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Reflection;
using System.Text;


namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// Properties of one image, keyed by ExifCodes member name. Every name is a key, and its value
	/// stays null unless the image holds that tag.
	/// </summary>
	public class ExifProperties
	{
		Image image;
		Hashtable properties = new Hashtable();

		public ExifProperties(Image image)
		{
			// Keys exist before the image is read, so GetProperties only fills slots. A null image
			// leaves every value null.
			Initialize();
			this.image = image;

			if(image != null)
			{			
				GetProperties();
			}//End if		
		}//End ctor

		public Image ExifImage
		{
			get
			{ 
				return image; 
			}
			set
			{
				if(image != value)
				{
					image = value;
					GetProperties();
				}//End if
			}
		}//End ExifImage

		public Hashtable Properties
		{
			get
			{ 
				return properties;
			}
		}//End Properties

		public ExifProperty GetProperty(ExifCodes code)
		{
			ExifProperty property = null;

			try
			{
				// Enum.GetName returns null for a code outside ExifCodes, and a null Hashtable key
				// throws, so the catch turns that into a null result.
				if(properties.ContainsKey(Enum.GetName(typeof(ExifCodes),code)))
				{
					property = (ExifProperty) properties[Enum.GetName(typeof(ExifCodes),code)];	
				}//End if
			}
			catch
			{
				//unsupported property code
			}//End catch
			
			return property;
		}//End GetProperty

		public bool SetProperty(ExifCodes code, byte[] val)
		{
			bool result = false;
			ExifProperty p = null;

			try
			{
				// Only tags read from the image can be changed. A missing one returns false and
				// adds no entry.
				p = (ExifProperty) properties[Enum.GetName(typeof(ExifCodes),code)];
				
				if(p != null)
				{
					result = true;
					p.Value = val;
				}//End if
			}
			catch
			{
				//unsupported property code
			}//End catch

			return result;
		}//End SetProperty

		public void Save()
		{
			ExifProperty p = null;

			foreach (DictionaryEntry entry in properties)
			{
				if(properties[entry.Key] != null)
				{
					p = (ExifProperty)properties[entry.Key];
					
					if(p.IsModified)
					{
						ExifUtilities.SetExifProperty(ExifImage,p);
					}//End if
				}//End if
			}//End foreach
		}//End Save

		private void Initialize()
		{
			Type type = typeof(ExifCodes);							
			FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Static);

			foreach(FieldInfo field in fields)
			{
				try
				{
					properties.Add(field.Name,null);
				}			
				catch
				{
				}
			}//End foreach
		}//End Initialize

		private void GetProperties()
		{
			PropertyItem item = null;
																				
			//reset the property hashtable
			//set all values = null, but keep existing keys
			foreach (DictionaryEntry entry in new Hashtable(properties))
			{
				if(properties[entry.Key] != null)
				{
					properties[entry.Key] = null;
				}//End if
			}//End foreach

			//a null image leaves every value null
			if(ExifImage == null)
			{
				return;
			}//End if
			
			ExifImage.PropertyIdList.GetEnumerator().Reset();

			foreach (int propertyId in ExifImage.PropertyIdList)
			{
				try
				{
					item = ExifImage.GetPropertyItem(propertyId);
	
					// Ids with no ExifCodes name give a null key and throw, so the catch drops
					// them, as it does items GetPropertyItem cannot read.
					if(properties.ContainsKey(Enum.GetName(typeof(ExifCodes),(ExifCodes)item.Id)))
					{
						properties[Enum.GetName(typeof(ExifCodes),(ExifCodes)item.Id)] = 
							new ExifProperty(item);
					}//End if
				}//End try
				catch
				{
				}//End catch
			}//End foreach
		}//End GetProperties

		public override string ToString()
		{
			string v = string.Empty;
			ExifProperty p = null;
			StringBuilder sb = new StringBuilder(v);
						
			foreach (DictionaryEntry entry in properties)			
			{
				// Tags absent from the image hold null and are left out. Lines follow Hashtable
				// order, which is not fixed.
				if(properties[entry.Key] != null)
				{
					p = (ExifProperty) properties[entry.Key];				
				
					if(p != null)
					{
						sb.Append(p.Name + " (" +	Enum.GetName(p.Type.GetType(),p.Type) + ") : " + p.ToString() + "\n");
					}//End if
				}//End if
			}//End foreach

			v = sb.ToString();
			return v;
		}//End ToString
	}//End ExifProperties
}//End ns
