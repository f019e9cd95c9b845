namespace MELTAZA.ELNOREN.Tools
{
	using System;
    using System.IO;
    using MELTAZA.ELNOREN;
    using MELTAZA.ELNOREN.Forms.Controls;
    using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

    /// <summary>
    ///   Class <c>DeviceBuilder</c> provides wrapper methods/properties for GeoModeller 
    ///   that are useful for loading, modifying, and saving devices
    /// </summary>
    public class DeviceBuilder
    {
        public class DeviceBuilderException : System.ApplicationException
	    {
            public const string MissingOB3File = "Missing OB3 file";

            public DeviceBuilderException(string message, System.ApplicationException ex) : base(message, ex)
            {
            }

            public DeviceBuilderException(string message) : base(message)
            {
            }
        }

        public const string ReferenceBodyPartName = "ReferenceBodyPart";
        public const string WorkingBodyPartName = "WorkingBodyPart";
        public const string ReferenceDeviceName = "ReferenceDevice";
        public const string WorkingDeviceName = "WorkingDevice";
        public const string ResampledReferenceDeviceName = "ResampledReferenceDevice";
        public const string ReferenceLinerName = "ReferenceLiner";
        public const string WorkingBasicLinerName = "WorkingBasicLiner";
        public const string WorkingSmallLinerName = "WorkingSmallLiner";
        public const string WorkingBigLinerName = "WorkingBigLiner";

		private GeoModeller geoModeller;
        private string fixedDataPath;
        private string deviceFile;
        private string linerFile;

        private MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.Side side;
        private bool productionMode;
        /// <summary>
        /// Once the body part file has loaded, it is never reloaded for this instance. The device
        /// and liner are reloaded whenever their file name differs from the last one loaded.
        /// </summary>
        private bool referenceBodyPartFileLoaded;
        private string referenceDeviceFileLoaded;
        private string referenceLinerFileLoaded;
        
        public DeviceBuilder()
		{
            /* At construction, the GeoModeller instance is not instantiated. 
             * 
             * This means the owner of this class MUST call StartGeoModeller
             */
		}

        /// <summary>
        ///   Property that identifies the geomodeller instance associated with this class
        /// </summary>
        public GeoModeller GM
		{
			get 
            { 
                return this.geoModeller; 
            }

            set
			{ 
                this.geoModeller = value; 
            }
		}

        /// <summary>
        ///   Property that identifies the path for the fixed data files.
        /// </summary>
        public string FixedDataPath
        {
			get 
            { 
                return this.fixedDataPath; 
            }

            set
			{ 
                this.fixedDataPath = value; 
            }
		}

        /// <summary>
        ///   Property that identifies the name of the file used for the device
        /// </summary>
        public string DeviceFile
        {
			get 
            { 
                return this.deviceFile; 
            }

            set
			{ 
                this.deviceFile = value; 
            }
		}

        /// <summary>
        ///   Property that identifies the name of the file used for the liner
        /// </summary>
        public string LinerFile
        {
            get { return this.linerFile; }

            set { this.linerFile = value; }
        }

        /// <summary>
        ///   Property that identifies the side of the pair of feet to be loaded
        ///   for the device
        /// </summary>
        public MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.Side Side
		{
			get 
            { 
                return this.side; 
            }

            set
			{ 
                this.side = value; 
            }
		}

        /// <summary>
        ///   Property that identifies whether the device is loaded but not consolidated
        ///   for a production device, or consolidated as well for other, non-edited,
        ///   devices
        /// </summary>
        public bool ProductionMode
		{
			get 
            { 
                return this.productionMode; 
            }

            set
			{ 
                this.productionMode = value; 
            }
		}

        /// <summary>
        ///   Decodes the password.
        /// </summary>
        /// <returns></returns>
        private string Password()
        {
            // The result depends on the current day and month, so the same stored string gives
            // different output on different days.
            int currentDay;
            int currentMonth;
            int i;
            string password;
            string decodedPassword;
            int asciiEncodedCharacter;
            int decoder;

            //Days of the month are the first decoder, 
            //months of the year are the second decoder
            DateTime now = DateTime.Now;
            currentDay = now.Day;
            currentMonth = DateTime.Now.Month;

            password = "PASSWORD_PLACEHOLDER";
            decodedPassword = "";

            //Decode character by character
            for (i = 0; i < password.Length; i++)
            {
                asciiEncodedCharacter = (int)password[i];
                
                //The odd indexed characters are decoded differently from the even 
                //indexed characters
                //  - The odd indexed characters get decoded by their position in the current month
                //  - The even indexed characters get decoded by their position in the current year
                decoder = ((i + 1) % 2);
                // Characters at index 0, 2, 4 and so on are lowered by the month number, and
                // characters at index 1, 3 and so on by the day number.
                switch (decoder)
                {
                    case 0:
                        asciiEncodedCharacter -= currentDay;
                        break;

                    case 1:
                        asciiEncodedCharacter -= currentMonth;
                        break;

                    default:
                        break;
                }

                decodedPassword = decodedPassword + (char)asciiEncodedCharacter;
            }

            return decodedPassword;
        }

        /// <summary>
        ///    StartGeoModeller starts geomodeller within the containing control
        /// </summary>
        public void StartGeoModeller(bool usingGraphics)
        {
			this.geoModeller.Start(usingGraphics, this.Password()); 
        }

        /// <summary>
        ///   BodyPartReferenceAndWorkingCreate prepares a reference and working body part collection
        ///   For a given foot
        /// </summary>
        public void BodyPartReferenceAndWorkingCreate(string OB3FileName)
        {
            // Each create method restores the caller's active collection at the end. A
            // missing-file exception leaves Active on the reference collection instead.
            string oldActive = geoModeller.Active;

            // A later call with a different OB3FileName does not load that file once a body part
            // is loaded.
            if(this.referenceBodyPartFileLoaded == false)
            {
                // The collection is created only if it is absent, so an existing one is reused.
                if (geoModeller.Exists(DeviceBuilder.ReferenceBodyPartName) == false)
                {
                    geoModeller.Create(DeviceBuilder.ReferenceBodyPartName);
                }

                geoModeller.Active = DeviceBuilder.ReferenceBodyPartName;

                // OB3FileName must include its extension. The device and liner paths instead get
                // ".ob3" appended.
                string OB3Path = System.IO.Path.Combine(fixedDataPath, OB3FileName);
                if (System.IO.File.Exists(OB3Path) == false)
                {
                    throw new DeviceBuilderException(DeviceBuilderException.MissingOB3File+" "+OB3Path);
                }

                geoModeller.OpenFile(FileOption.File_OB3, OB3Path);
                referenceBodyPartFileLoaded = true;
            }

            // Only the reference is mirrored. The working copy is taken from it afterwards, so it
            // always starts on the requested Side.
            if (this.GM.ShapeSide != this.side)
            {
                geoModeller.Active = DeviceBuilder.ReferenceBodyPartName;
                this.GM.Mirror();
            }

            this.GM.Copy(DeviceBuilder.ReferenceBodyPartName, DeviceBuilder.WorkingBodyPartName);

            geoModeller.Active = oldActive;
        }

        /// <summary>
        ///   DeviceReferenceAndWorkingCreate prepares a reference and working device collection
        ///   For a given foot
        /// </summary>
        public void DeviceReferenceAndWorkingCreate(bool createResampledReference, double dTheta, double dZ)
        {
            string oldActive = this.GM.Active;

            if(this.referenceDeviceFileLoaded != this.deviceFile)
            {
                if (this.geoModeller.Exists(DeviceBuilder.ReferenceDeviceName) == false)
                {
                    this.GM.Create(DeviceBuilder.ReferenceDeviceName);
                }

                this.GM.Active = DeviceBuilder.ReferenceDeviceName;

                // A device file "X" resolves to "X.ob3" inside FixedDataPath.
                string OB3Path = System.IO.Path.Combine(fixedDataPath, this.deviceFile) + ".ob3";
                if (System.IO.File.Exists(OB3Path) == false)
                {
                    throw new DeviceBuilderException(DeviceBuilderException.MissingOB3File+" "+OB3Path);
                }

                geoModeller.OpenFile(FileOption.File_OB3, OB3Path);
                this.referenceDeviceFileLoaded = this.deviceFile;

                // In both modes the resampled copy is truncated exactly once. Outside production
                // mode it inherits the truncation of the reference. In production mode the
                // reference stays whole, and only the copy is truncated below.
                if (this.productionMode == false)
                {
                    this.GM.Truncate(TruncateOption.Truncate_Plateau, MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.Landmark.Landmark_Boundary, 0, Constants.OBNOVALUEDOUBLE);
                }

                if (createResampledReference == true)
                {
                    this.GM.Copy(DeviceBuilder.ReferenceDeviceName, DeviceBuilder.ResampledReferenceDeviceName);
                    this.GM.Active = DeviceBuilder.ResampledReferenceDeviceName;
                    if (productionMode == true)
                    {
                        this.GM.Truncate(TruncateOption.Truncate_Plateau, Landmark.Landmark_Boundary, 0, Constants.OBNOVALUEDOUBLE);
                    }
                    // Resampling happens only when the device file is loaded. Later calls for the
                    // same file ignore new dTheta and dZ values.
                    this.GM.Resample(ResampleOption.Resample_NameSelect, 5, Constants.OBNOVALUEDOUBLE, dTheta, dZ);
                }
            }

            if (this.GM.ShapeSide != this.side)
            {
                this.GM.Active = DeviceBuilder.ReferenceDeviceName;
                this.GM.Mirror();
                // The resampled copy is mirrored together with the reference so that both stay on
                // the same side.
                if (createResampledReference == true)
                {
                    this.GM.Active = DeviceBuilder.ResampledReferenceDeviceName;
                    this.GM.Mirror();
                }
            }

            // The working device is copied again on every call, after any mirroring.
            this.GM.Copy(DeviceBuilder.ReferenceDeviceName, DeviceBuilder.WorkingDeviceName);

            geoModeller.Active = oldActive;
        }

        /// <summary>
        ///   LinerReferenceAndWorkingBasicCreate prepares a reference and working device collection
        ///   for a liner for a given foot
        /// </summary>
        public void LinerReferenceAndWorkingBasicCreate()
        {
            string oldActive = geoModeller.Active;

            // Set up the liner
            if (this.referenceLinerFileLoaded != this.linerFile)
            {
                if (geoModeller.Exists(DeviceBuilder.ReferenceLinerName) == false)
                {
                    geoModeller.Create(DeviceBuilder.ReferenceLinerName);
                }
                geoModeller.Active = DeviceBuilder.ReferenceLinerName;

                string OB3Path = System.IO.Path.Combine(this.fixedDataPath, this.linerFile) + ".ob3";
                if (System.IO.File.Exists(OB3Path) == false)
                {
                    throw new DeviceBuilderException(DeviceBuilderException.MissingOB3File+" "+OB3Path);
                }

                geoModeller.OpenFile(FileOption.File_OB3, OB3Path);
                this.referenceLinerFileLoaded = this.linerFile;
            }

            if (this.GM.ShapeSide != this.side)
            {
                geoModeller.Active = DeviceBuilder.ReferenceLinerName;
                this.GM.Mirror();
            }

            this.GM.Copy(DeviceBuilder.ReferenceLinerName, DeviceBuilder.WorkingBasicLinerName);
            geoModeller.Active = oldActive;
        }

        public void WorkingBodyPartSetActive()
        {
            this.geoModeller.Active = DeviceBuilder.WorkingBodyPartName;
        }

        public void WorkingDeviceSetActive()
        {
            this.geoModeller.Active = DeviceBuilder.WorkingDeviceName;
        }

        public void WorkingSmallLinerSetActive()
        {
            this.geoModeller.Active = DeviceBuilder.WorkingSmallLinerName;
        }

        public void WorkingBigLinerSetActive()
        {
            this.geoModeller.Active = DeviceBuilder.WorkingBigLinerName;
        }

        public void SaveFile(FileOption fileType, string fileName, int decimalPlaces)
        {
            // fileName is combined with FixedDataPath, so a relative name is saved beside the
            // fixed data. Path.Combine returns a rooted fileName unchanged.
            this.geoModeller.SaveFile(fileType, System.IO.Path.Combine(fixedDataPath, fileName), decimalPlaces);
        }
    }
}
