/*
 * Holds one image metadata entry as the raw id, type code, byte array and length taken from a
 * PropertyItem or given directly. Both constructors map the id and type to ExifCodes and
 * ExifTypes, falling back to Unknown. ExifProperties keys these by enum name and, on Save, writes
 * back only those whose IsModified is set. Only the Value setter sets that flag. The typed To…
 * methods pass this instance to ExifUtilities for decoding.
 */
using System;
using System.Drawing.Imaging;

namespace MELTAZA.ELNOREN.Tools
{
	public class ExifProperty
	{
		int id;
		int type;
		int length;
		byte[] data;
		ExifCodes knownCode;
		ExifTypes knownType;
		bool modified;

		public ExifProperty(PropertyItem property)
		{
			this.id = property.Id;
			this.type = property.Type;			
			this.data = property.Value;
			this.length = property.Len;			
			
			// The default field value supplies the enum type. IsDefined is true only when the raw
			// id equals a declared ExifCodes value.
			if(Enum.IsDefined(this.knownCode.GetType(),this.id))
			{
				knownCode = (ExifCodes)this.id;
			}
			else
			{
				knownCode = ExifCodes.Unknown;
			}//End else
			
			if(Enum.IsDefined(this.knownType.GetType(),this.type))
			{
				knownType = (ExifTypes)this.type;
			}
			else
			{
				knownType = ExifTypes.Unknown;
			}//End else
		}//End ctor(1)

		/// <summary>
		/// Length is stored as given and is not checked against data.Length.
		/// </summary>
		public ExifProperty(int id, int type,byte[] data,int length)
		{
			this.id = id;
			this.type = type;			
			this.data = data;
			this.length = length;
						
			if(Enum.IsDefined(this.knownCode.GetType(),this.id))
			{
				knownCode = (ExifCodes)this.id;
			}
			else
			{
				knownCode = ExifCodes.Unknown;
			}//End else
			
			if(Enum.IsDefined(this.knownType.GetType(),this.type))
			{
				knownType = (ExifTypes)this.type;
			}
			else
			{
				knownType = ExifTypes.Unknown;
			}//End else
		}//End ctor

		public ExifTypes Type
		{
			get
			{
				return knownType;
			}
		}//End Type

		public ExifCodes ID
		{
			get
			{ 
				return knownCode;
			}
		}//End ID

		/// <summary>
		/// For an unrecognised id this is the name of ExifCodes.Unknown, not the numeric tag.
		/// </summary>
		public string Name
		{
			get
			{ 
				return Enum.GetName(this.ID.GetType(),this.ID);
			}
		}//End Name

		public byte[] Value
		{
			get
			{ 
				return data;
			}
			set
			{
				// This compares references, so editing the current array in place and assigning it
				// back leaves modified false. A null value passes this check and then throws at
				// value.Length, after data is already replaced.
				if(data != value)
				{
					this.data = value;
					this.length = value.Length;
					modified = true;
				}//End if
			}
		}//End Value

		public int Length
		{
			get
			{
				return length;
			}
		}//End Length

		public bool IsKnownID
		{
			get
			{
				return (knownCode != ExifCodes.Unknown) ? true : false;
			}
		}//End IsKnownID

		/// <summary>
		/// Once true, it stays true for the life of the object; nothing here clears it.
		/// </summary>
		public bool IsModified
		{
			get
			{
				return modified;
			}
		}//End IsModified

		/// <summary>
		/// Each conversion reads the stored bytes through ExifUtilities and does not check Type
		/// first.
		/// </summary>
		public sbyte ToSByte()
		{	
			return ExifUtilities.GetSBytePropertyValue(this);
		}//End ToSByte()
		
		public byte ToUByte()
		{
			return ExifUtilities.GetUBytePropertyValue(this);
		}//End ToUByte
		
		public short ToSShort()
		{
			return ExifUtilities.GetSShortPropertyValue(this);
		}//End ToSShort

		public ushort ToUShort()
		{
			return ExifUtilities.GetUShortPropertyValue(this);
		}//End ToUShort()

		public int ToSLong()
		{	
			return ExifUtilities.GetSLongPropertyValue(this);
		}//End ToSLong
		
		public uint ToULong()
		{
			return ExifUtilities.GetULongPropertyValue(this);
		}//End ToULong
		
		public ExifSFraction ToSRational()
		{
			return ExifUtilities.GetSRationalPropertyValue(this);
		}//end ToSRational
		
		public ExifUFraction ToURational()
		{
			return ExifUtilities.GetURationalPropertyValue(this);
		}//End ToURational
		
		public float ToFloat()
		{
			return ExifUtilities.GetFloatPropertyValue(this);
		}//End ToFloat
		
		public double ToDouble()
		{	
			return ExifUtilities.GetDoublePropertyValue(this);
		}//End ToDouble

		public string ToUndefined()
		{
			return ExifUtilities.GetUndefinedPropertyValue(this);
		}//End ToUndefined
		
		public string ToAsciiString()
		{
			return ExifUtilities.GetStringPropertyValue(this);
		}//End ToAsciiString
		
		public override string ToString()
		{
			return ExifUtilities.FormatExifProperty(this);
		}//End ToString
	}//End ExifProperty 
}//End ns
