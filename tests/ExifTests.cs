/*
 * Checks ExifProperties against the sample photo in data/exif: reading and formatting tags,
 * writing one back and reading it again, codes the photo lacks, and switching the image the values
 * are read from.
 */
using System.Drawing;
using MELTAZA.ELNOREN.Tools;
using Xunit;

public class ExifTests
{
	static Image Photo() { return Image.FromFile("data/exif/photo.jpg"); }

	[Fact]
	public void ReadsFormatsAndSetsAPropertyOfThePhoto()
	{
		using (Image image = Photo())
		{
			ExifProperties exif = new ExifProperties(image);
			Assert.Equal("TestCam", exif.GetProperty(ExifCodes.Manufacturer).ToString());
			Assert.Equal("1/125", exif.GetProperty(ExifCodes.ExposureTime).ToString());
			Assert.Equal((ushort)1, exif.GetProperty(ExifCodes.Orientation).ToUShort());
			Assert.Contains("Manufacturer (String) : TestCam\n", exif.ToString());

			Assert.True(exif.SetProperty(ExifCodes.ExposureTime, new byte[] { 1, 0, 0, 0, 250, 0, 0, 0 }));
			// Save writes the change into the image, so a new ExifProperties on the same image
			// reads the new value.
			exif.Save();
			Assert.Equal("1/250", new ExifProperties(image).GetProperty(ExifCodes.ExposureTime).ToString());
			Assert.Equal("-3/2", new ExifSFraction(new byte[] { 9, 250, 255, 255, 255, 4, 0, 0, 0 }, 1).ToString());
		}
	}

	[Fact]
	public void ACodeThePhotoLacksGivesNullAndCannotBeSet()
	{
		using (Image image = Photo())
		{
			ExifProperties exif = new ExifProperties(image);
			// Software is absent from the photo, so reading gives null, and SetProperty returns
			// false without adding the tag.
			Assert.Null(exif.GetProperty(ExifCodes.Software));
			Assert.False(exif.SetProperty(ExifCodes.Software, new byte[] { 65, 0 }));
			Assert.Null(exif.GetProperty(ExifCodes.Software));
		}
	}

	[Fact]
	public void AnotherImageReplacesTheValuesAndNoImageClearsThem()
	{
		using (Image image = Photo())
		using (Image plain = new Bitmap(4, 4))
		{
			ExifProperties exif = new ExifProperties(image);
			// Assigning ExifImage reloads the values: a plain Bitmap has none, the photo brings
			// them back, and null clears them.
			exif.ExifImage = plain;
			Assert.Null(exif.GetProperty(ExifCodes.Manufacturer));
			exif.ExifImage = image;
			Assert.Equal("TestCam", exif.GetProperty(ExifCodes.Manufacturer).ToString());
			exif.ExifImage = null;
			Assert.Null(exif.GetProperty(ExifCodes.Manufacturer));
		}
	}
}
