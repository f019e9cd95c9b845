using System;
using System.Drawing;

namespace MELTAZA.ELNOREN.Tools {
    #region TIFF code definitions

    /// <summary>
    /// Defines codes for supported EXIF properties.
    /// </summary>
    public enum ExifCodes : int {
        /// <summary>
        /// Unknown code.
        /// </summary>
        Unknown = 0x0000,

        /// <summary>
        /// Image width.
        /// </summary>
        ImageWidth = 0x0100,
        /// <summary>
        /// Image height.
        /// </summary>
        ImageHeight = 0x0101,
        /// <summary>
        /// Bits per sample.
        /// </summary>
        BitsPerSample = 0x0102,
        /// <summary>
        /// Compression type.
        /// </summary>
        Compression = 0x0103,
        /// <summary>
        /// Image description.
        /// </summary>
        ImageDescription = 0x010E,
        /// <summary>
        /// Equipment manufacturer.
        /// </summary>
        Manufacturer = 0x010F,
        /// <summary>
        /// Equipment model.
        /// </summary>
        Model = 0x0110,
        /// <summary>
        /// Orientation of image.
        /// </summary>
        Orientation = 0x0112,
        /// <summary>
        /// Samples per pixel.
        /// </summary>
        SamplesPerPixel = 0x115,
        /// <summary>
        /// Horizontal resolution in pixels per unit.
        /// </summary>
        XResolution = 0x011A,
        /// <summary>
        /// Vertical resolution in pixels per unit.
        /// </summary>
        YResolution = 0x011B,
        /// <summary>
        /// Unit of X and Y resolution.
        /// </summary>
        ResolutionUnit = 0x0128,
        /// <summary>
        /// Software used.
        /// </summary>
        Software = 0x0131,
        /// <summary>
        /// File change date and time.
        /// </summary>
        DateTime = 0x0132,
        /// <summary>
        /// White point chromaticy.
        /// </summary>
        WhitePoint = 0x13E,
        /// <summary>
        /// Number of extra components.
        /// </summary>
        ExtraSamples = 0x152,

        /// <summary>
        /// Title tag used by Windows, encoded in UCS2.
        /// </summary>
        ImageTitle = 0x0320,

        /// <summary>
        /// Pixels/Unit in the x direction.
        /// </summary>
        ResolutionXUnit = 0x5001,
        /// <summary>
        /// Pixels/Unit in the y direction.
        /// </summary>
        ResolutionYUnit = 0x5002,
        /// <summary>
        /// X Resolution in Inches.
        /// </summary>
        ResolutionXLengthUnit = 0x5003,
        /// <summary>
        /// Y Resolution in Inches.
        /// </summary>
        ResolutionYLengthUnit = 0x5004,
        /// <summary>
        /// Delay time in 1/100 second.
        /// </summary>
        FrameDelay = 0x5100,
        /// <summary>
        /// Loop count in animated gif.
        /// </summary>
        LoopCount = 0x5101,

        /// <summary>
        /// Unit specified for x/y dimensions.
        /// </summary>
        PixelUnit = 0x5110,
        /// <summary>
        /// Pixels per Unit in the x direction.
        /// </summary>
        PixelPerUnitX = 0x5111,
        /// <summary>
        /// Pixels per Unit in the y direction.
        /// </summary>
        PixelPerUnitY = 0x5112,

        /// <summary>
        /// Exposure time.
        /// </summary>
        ExposureTime = 0x829A,
        /// <summary>
        /// F Number.
        /// </summary>
        FNumber = 0x829D,
        /// <summary>
        /// Exif version.
        /// </summary>
        ExifVersion = 0x9000,
        /// <summary>
        /// Shutter speed.
        /// </summary>
        ShutterSpeed = 0x9201,
        /// <summary>
        /// Lens aperture.
        /// </summary>
        Aperture = 0x9202,
        /// <summary>
        /// Brightness.
        /// </summary>
        Brightness = 0x9203,
        /// <summary>
        /// Exposure bias.
        /// </summary>
        ExposureBias = 0x9204,
        /// <summary>
        /// Maximum lens aperture.
        /// </summary>
        MaxAperture = 0x9205,
        /// <summary>
        /// Subject distance.
        /// </summary>
        SubjectDist = 0x9206,
        /// <summary>
        /// Metering mode.
        /// </summary>
        MeteringMode = 0x9207,
        /// <summary>
        /// Light source.
        /// </summary>
        LightSource = 0x9208,
        /// <summary>
        /// Flash.
        /// </summary>
        Flash = 0x9209,
        /// <summary>
        /// Lens focal length.
        /// </summary>
        FocalLength = 0x920A,
        /// <summary>
        /// Maker note.
        /// </summary>
        MakerNote = 0x927C,
        /// <summary>
        /// User comment.
        /// </summary>
        UserComment = 0x9286,
        /// <summary>
        /// Valid image width.
        /// </summary>
        PixXDim = 0xA002,
        /// <summary>
        /// Valid image height.
        /// </summary>
        PixYDim = 0xA003,
        /// <summary>
        /// Focal plane X resolution.
        /// </summary>
        FocalXRes = 0xA20E,
        /// <summary>
        /// Focal plane Y resolution.
        /// </summary>
        FocalYRes = 0xA20F,
        /// <summary>
        /// Unit of focal plane x and y resolution.
        /// </summary>
        FocalResUnit = 0xA210,
        /// <summary>
        /// Location of principle point of image.
        /// </summary>
        SubjectLoc = 0xA214
    }

    /// <summary>
    /// TIFF data type codes.
    /// </summary>
    public enum ExifTypes : int {
        /// <summary>
        /// Unknown code.
        /// </summary>
        Unknown = 0x00,
        /// <summary>
        /// Unsigned byte value.
        /// </summary>
        UnsignedByte = 0x01,
        /// <summary>
        /// ASCII null terminated string.
        /// </summary>
        String = 0x02,
        /// <summary>
        /// Unsigned 16 bit value.
        /// </summary>
        UnsignedShort = 0x03,
        /// <summary>
        /// Unsigned 32 bit value.
        /// </summary>
        UnsignedLong = 0x04,
        /// <summary>
        /// Two unsigned longs: first one numerator, second denominator.
        /// </summary>
        UnsignedRational = 0x05,
        /// <summary>
        /// Signed byte value.
        /// </summary>
        SignedByte = 0x06,
        /// <summary>
        /// Undefined byte.
        /// </summary>
        Undefined = 0x07,
        /// <summary>
        /// Signed 16 bit value.
        /// </summary>
        SignedShort = 0x08,
        /// <summary>
        /// Signed 32 bit value.
        /// </summary>
        SignedLong = 0x09,
        /// <summary>
        /// Two signed longs: first one numerator, second denominator.
        /// </summary>
        SignedRational = 0x0A,
        /// <summary>
        /// Single precision floating point value (IEEE format).
        /// </summary>
        Float = 0x0B,
        /// <summary>
        /// Double precision floating point value (IEEE format).
        /// </summary>
        Double = 0x0C
    }
    #endregion TIFF code definitions
}
