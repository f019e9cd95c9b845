using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;

namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// Reads and writes the EXIF property items of an image. Values are read from the start of the
	/// property's bytes, little-endian as GDI+ keeps them.
	/// </summary>
	public static class ExifUtilities
	{
		/// <summary>
		/// The image's property item for the code, or null when the image has none.
		/// </summary>
		public static ExifProperty GetExifProperty(Image image, ExifCodes code)
		{
			if (Array.IndexOf(image.PropertyIdList, (int)code) < 0)
				return null;
			return new ExifProperty(image.GetPropertyItem((int)code));
		}

		/// <summary>
		/// Writes the property's value into the image's item of the same id; a null property does nothing.
		/// </summary>
		public static void SetExifProperty(Image image, ExifProperty property)
		{
			if (property == null)
				return;
			PropertyItem item = image.GetPropertyItem((int)property.ID);
			item.Value = property.Value;
			item.Len = property.Length;
			image.SetPropertyItem(item);
		}

		public static sbyte GetSBytePropertyValue(ExifProperty property)
		{
			return (sbyte)property.Value[0];
		}

		public static byte GetUBytePropertyValue(ExifProperty property)
		{
			return property.Value[0];
		}

		public static short GetSShortPropertyValue(ExifProperty property)
		{
			return BitConverter.ToInt16(property.Value, 0);
		}

		public static ushort GetUShortPropertyValue(ExifProperty property)
		{
			return BitConverter.ToUInt16(property.Value, 0);
		}

		public static int GetSLongPropertyValue(ExifProperty property)
		{
			return BitConverter.ToInt32(property.Value, 0);
		}

		public static uint GetULongPropertyValue(ExifProperty property)
		{
			return BitConverter.ToUInt32(property.Value, 0);
		}

		public static ExifSFraction GetSRationalPropertyValue(ExifProperty property)
		{
			return new ExifSFraction(property.Value);
		}

		public static ExifUFraction GetURationalPropertyValue(ExifProperty property)
		{
			return new ExifUFraction(property.Value);
		}

		public static float GetFloatPropertyValue(ExifProperty property)
		{
			return BitConverter.ToSingle(property.Value, 0);
		}

		public static double GetDoublePropertyValue(ExifProperty property)
		{
			return BitConverter.ToDouble(property.Value, 0);
		}

		/// <summary>
		/// Undefined bytes read as ASCII text (e.g. the EXIF version "0220").
		/// </summary>
		public static string GetUndefinedPropertyValue(ExifProperty property)
		{
			return Encoding.ASCII.GetString(property.Value).TrimEnd('\0');
		}

		/// <summary>
		/// The ASCII value without its closing null.
		/// </summary>
		public static string GetStringPropertyValue(ExifProperty property)
		{
			return Encoding.ASCII.GetString(property.Value).TrimEnd('\0');
		}

		/// <summary>
		/// The first value of the property as display text, as its type reads it.
		/// </summary>
		public static string FormatExifProperty(ExifProperty property)
		{
			switch (property.Type)
			{
				case ExifTypes.UnsignedByte: return property.ToUByte().ToString();
				case ExifTypes.String: return property.ToAsciiString();
				case ExifTypes.UnsignedShort: return property.ToUShort().ToString();
				case ExifTypes.UnsignedLong: return property.ToULong().ToString();
				case ExifTypes.UnsignedRational: return property.ToURational().ToString();
				case ExifTypes.SignedByte: return property.ToSByte().ToString();
				case ExifTypes.SignedShort: return property.ToSShort().ToString();
				case ExifTypes.SignedLong: return property.ToSLong().ToString();
				case ExifTypes.SignedRational: return property.ToSRational().ToString();
				case ExifTypes.Float: return property.ToFloat().ToString();
				case ExifTypes.Double: return property.ToDouble().ToString();
				default: return property.ToUndefined();
			}
		}
	}
}
