using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// Image conversion and drawing helpers.
	/// </summary>
	internal class GraphicUtilities
	{
		private static ImageAttributes greyOutImageAttributes;

		GraphicUtilities()
		{
		}

		[DllImport("user32.dll")]
		private static extern bool PrintWindow(IntPtr hwnd, IntPtr hdcBlt, uint nFlags);

		public static Bitmap DrawControlToBitmap(Control control)
		{
			// With flags 0, PrintWindow renders the whole window, border included, which is why
			// the bitmap uses Width and Height rather than ClientSize.
			Bitmap bmp = new Bitmap(control.Width, control.Height);
			Graphics graphics = Graphics.FromImage(bmp);
			IntPtr hDc = graphics.GetHdc();
			PrintWindow(control.Handle, hDc, 0);
			graphics.ReleaseHdc(hDc);
			graphics.Flush();
			graphics.Dispose();

			return bmp;
		}

		public static Image ConvertByteArrayToImage(byte[] whichByteArray)
		{
			if (whichByteArray != null) 
			{
				// The stream is left open because a Bitmap built from a stream needs that stream
				// for its whole lifetime. A null array gives null.
				MemoryStream ms = new MemoryStream();
				ms.Write(whichByteArray,0,whichByteArray.Length);
				Image returnImage = new Bitmap(ms);
				return returnImage;
			}

			return null;
		}
	
		private static ImageCodecInfo GetEncoderInfo(String mimeType)
		{
			int j;
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			for(j = 0; j < encoders.Length; ++j)
			{
				if(encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			// This returns null when no installed encoder matches the MIME type.
			return null;
		}

		
		public static byte[] ConvertImageToByteArray(Image img)
		{
			// This defaults to quality 100, the least compression the JPEG encoder offers.
			return ConvertImageToByteArray(img, 100);
		}

		/// <summary>
		/// Quality is the JPEG encoder quality value, from 0 to 100; lower values give smaller
		/// output. A null image gives null.
		/// </summary>
		public static byte[] ConvertImageToByteArray(Image img, int quality)
		{
			// returns the image as a Jpeg compressed by the specified 'quality'
			// convert the image to a Byte array
			if(img != null)
			{
				img.PropertyIdList.GetEnumerator().Reset();
				MemoryStream stream = new MemoryStream();
				// Get an ImageCodecInfo object that represents the JPEG codec.
				ImageCodecInfo imageCodecInfo = GetEncoderInfo("image/jpeg");
  
				// Create an Encoder object based on the GUID
				EncoderParameters encoderParameters = new EncoderParameters(1);
				// Save the bitmap as a JPEG file with quality level 'quality'
				encoderParameters.Param[0] = 
					new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);

				img.Save(stream, imageCodecInfo, encoderParameters);
				byte[] byteArray = stream.ToArray();

				return byteArray;
			}
		
			return null;
		}
		/// <summary>
		/// Function to convert passed image into byte array using Gif or Png according to whether the image
		/// has an alpha channel
		/// </summary>
		/// <param name="whichImage">Image to convert</param>
		/// <returns>Bytes of image</returns>
		public static byte [] ConvertGifPngToByteArray(Image whichImage) 
		{
			MemoryStream stream = new MemoryStream();
			if (whichImage.PixelFormat == PixelFormat.Format32bppArgb ||
				whichImage.PixelFormat == PixelFormat.Format32bppPArgb ||
				whichImage.PixelFormat == PixelFormat.Format24bppRgb)
				whichImage.Save(stream, ImageFormat.Png);
			else
				whichImage.Save(stream, ImageFormat.Gif);
   
			// Convert the image to byte[]
			byte[] bytes = new byte[stream.Length];
			// The stream is rewound because Save leaves its position at the end.
			stream.Seek(0,SeekOrigin.Begin);
			stream.Read(bytes, 0, (int) stream.Length);
 
			return bytes;
		}

		/// <summary>
		/// Resample an image to the new specified boundaries.
		/// </summary>
		/// <param name="inImage">Image to be resampled.</param>
		/// <param name="newWidth">Width we want the image to be.</param>
		/// <param name="newHeight">Hieght we want the image to be.</param>
		/// <param name="copyProps">True if we are to copy the image properties of the original image to the new image.</param>
		/// <returns>The resampled image.</returns>
		public static Image ResampleImage(Image inImage, int newWidth, int newHeight, bool copyProps) 
		{
			return (ResampleImage(inImage, newWidth, newHeight, copyProps, Color.Black));
		}

		/// <summary>
		/// Resample an image to the new specified boundaries.
		/// </summary>
		/// <param name="inImage">Image to be resampled.</param>
		/// <param name="newWidth">Width we want the image to be.</param>
		/// <param name="newHeight">Hieght we want the image to be.</param>
		/// <returns>The resampled image.</returns>
		public static Image ResampleImage(Image inImage, int newWidth, int newHeight) 
		{
			return (ResampleImage(inImage, newWidth, newHeight, true, Color.Black));
		}

		/// <summary>
		/// Resample an image to the new specified boundaries.
		/// </summary>
		/// <param name="inImage">Image to be resampled.</param>
		/// <param name="newWidth">Width we want the image to be.</param>
		/// <param name="newHeight">Hieght we want the image to be.</param>
		/// <param name="copyProps">True if we are to copy the image properties of the original image to the new image.</param>
		/// <param name="clearColor">Color to use to initially draw the new image.</param>
		/// <returns>The resampled image.</returns>
		public static Image ResampleImage(Image inImage, int newWidth, int newHeight, bool copyProps, Color clearColor)
		{
			// The output keeps the input pixel format, so an indexed input makes
			// Graphics.FromImage throw.
			Bitmap outBitmap = new Bitmap(newWidth, newHeight, inImage.PixelFormat);
			// The DPI is copied unchanged, so the printed size scales with the pixel size.
			outBitmap.SetResolution(inImage.HorizontalResolution, inImage.VerticalResolution);
      
			Graphics g = Graphics.FromImage(outBitmap);
			g.Clear(clearColor);
			g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
			g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
      
			g.DrawImage(inImage, new Rectangle(0, 0, newWidth, newHeight), new Rectangle(0, 0, inImage.Width, inImage.Height), GraphicsUnit.Pixel);
			// The empty using block disposes the Graphics once the drawing is done.
			using (g) {}
      
			if (copyProps)
			{
				inImage.PropertyIdList.GetEnumerator().Reset();
				// Every EXIF property is copied as is, including the resolution, which is rescaled
				// below.
				foreach (int i in inImage.PropertyIdList)
					outBitmap.SetPropertyItem(inImage.GetPropertyItem(i));
			}

			// some images may have XResolution properties etc (which are used for printing) that
			// must be scaled correctly with the size of the new image (as the resolution is actually the same)
			ExifProperty prop = ExifUtilities.GetExifProperty(outBitmap, ExifCodes.FocalXRes);
			if (prop != null) 
			{
				byte[] propArray = new byte[prop.Length];
				// The resolution numerator divided by the width should be the same as 
				// the new res numerator divided by the new resolution, solving for
				// the new resolution, while keeping the denominator the same
				uint tempNumerator = (uint) Math.Round(prop.ToURational().Numerator*((double) newWidth/(double) inImage.Width));
				uint tempDenominator = prop.ToURational().Denominator;

				byte[] tempBytes = BitConverter.GetBytes(tempNumerator);
				tempBytes.CopyTo(propArray,0);

				tempBytes = BitConverter.GetBytes(tempDenominator);
				// The numerator goes at byte offset 0 and the denominator at offset 4, the length
				// of one uint.
				tempBytes.CopyTo(propArray, tempBytes.Length);
				prop.Value = propArray;
			}
			ExifUtilities.SetExifProperty(outBitmap, prop);

			return outBitmap;
		}

		/// <summary>
		/// Get an ImageAttributes object with a colour matrix that halves the alpha of images, that can be 
		/// passed to Graphics.DrawImage for instance.
		/// </summary>
		public static ImageAttributes GreyOutImageAttributes
		{
			get
			{
				// This is built once and shared by every caller, so a caller that changes the
				// returned object changes it for all of them. Only alpha is scaled, by 0.5; RGB is
				// left as it is.
				if (greyOutImageAttributes == null)
				{
					ImageAttributes imageAttribs = new ImageAttributes();
					float[][] mat;
				
					mat = new float[][] { new float[]{1.0f, 0.0f, 0.0f, 0.0f, 0.0f},
											new float[]{0.0f, 1.0f, 0.0f, 0.0f, 0.0f},
											new float[]{0.0f, 0.0f, 1.0f, 0.0f, 0.0f},
											new float[]{0.0f, 0.0f, 0.0f, 0.5f, 0.0f},
											new float[]{0.0f, 0.0f, 0.0f, 0.0f, 1.0f} };
					imageAttribs.SetColorMatrix(new ColorMatrix(mat));

					greyOutImageAttributes = imageAttribs;
				}
	
				return greyOutImageAttributes;
			}
		}

		/// <summary>
		/// Method to convert a bitmap to greyscale.
		/// </summary>
		/// <param name="originalImage">The bitmap to convert.</param>
		public static Image GreyIndexedImage(Bitmap originalImage)
		{
			// make a clone so we can change the palette (the image is already being used)
			Bitmap clonedImage = (Bitmap) originalImage.Clone();
			// This 8bpp bitmap only supplies a palette object to fill and is disposed afterwards.
			Bitmap outImage = new Bitmap(clonedImage.Width, clonedImage.Height, PixelFormat.Format8bppIndexed);
			ColorPalette newPalette = outImage.Palette;
    
			// The loop runs over the source palette, so an image without a palette is returned
			// unchanged.
			for (int i = 0; i < clonedImage.Palette.Entries.Length; i++) {
				Color col = clonedImage.Palette.Entries[i];
				// compensate a little by lightening each colour before converting to grey
				int blue = col.B + 50;
				int green = col.G + 50;
				int red = col.R + 50;
				red = (red > 255) ? 255 : red;
				green = (green > 255) ? 255 : green;
				blue = (blue > 255) ? 255 : blue;            
				// Example: (100,150,200) is lightened to (150,200,250), giving a luma of 44.85 +
				// 117.4 + 28.5, which truncates to 190.
				int luma = (int)(red * 0.299 + green * 0.587 + blue * 0.114);
				Color newCol = Color.FromArgb(col.A, luma, luma, luma);
				newPalette.Entries[i] = newCol;
			}

			outImage.Dispose();
			// Palette returns a copy, so the edited palette has to be assigned back to take
			// effect.
			clonedImage.Palette = newPalette;
    
			return clonedImage;
		}

		/// <summary>
		/// Draw an overlay over a canvas (the overlay image should have a transparent background for
		/// this to work.
		/// </summary>
		/// <param name="myCanvas">Image to draw under the overlay.</param>
		/// <param name="myImage">The overlay.</param>
		public static Image OverlayImage(Image myCanvas, Image myImage)
		{
			return OverlayImage(myCanvas, myImage, 0, 0);
		}

		/// <summary>
		/// Draw an overlay over a canvas (the overlay image should have a transparent background for
		/// this to work.
		/// </summary>
		/// <param name="myCanvas">Image to draw under the overlay.</param>
		/// <param name="myImage">The overlay.</param>
		/// <param name="x">X position to draw the image.</param>
		/// <param name="y">Y position to draw the image.</param>
		public static Image OverlayImage(Image myCanvas, Image myImage, int x, int y)
		{
			// The canvas is cloned, so the input images are never modified.
			Image outImage = (Image) myCanvas.Clone();
			try
			{
				Graphics outGraphics = Graphics.FromImage(outImage);
				Image overlay = (Image) myImage.Clone();
				outGraphics.DrawImage(overlay, x, y);
				outGraphics.Dispose();
				overlay.Dispose();
			}
			catch (Exception ex)
			{
				// On failure the error goes to the console and the clone is returned, possibly
				// without the overlay; an indexed canvas, for instance, can't get a Graphics
				// object.
				Console.WriteLine(ex.Message);
			}
			return outImage;
		}
	}
}
