/*
 * Prepares a GeoModeller control for carving and produces the machine toolpath. It fills blank
 * machine settings with defaults, pushes them into the control's machine and carving-model
 * parameters, and loads and places the blank and mandrel geometry. It then positions the carving
 * model in the blank, builds a toolpath on a copy of that model, and writes it with a
 * machine-specific header, footer and file name. Callers assign GeoModeller, ApplicationSettings,
 * JobType and OBRootPath first, because nearly every method reads them. Many methods switch the
 * control's shared Active or CarvingGM selection and put it back, and the strip counter links the
 * longitudinal-view methods.
 */
using System;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Forms.Controls;
using System.IO;
using CPlusPlusTypes = MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

namespace MELTAZA.ELNOREN.Tools
{
	//This class contains code that sets up the GeoModeller object properties and makes the GeoModeller toolpath 
	//It also contains a number of constants that are used to set default values.
    public class GeoModellerManufacture
	{
        /// <summary>
        /// Public default clearances a caller can pass to CarvingClashTest as its mandrel and blank
        /// thresholds; nothing in this class reads them itself.
        /// </summary>
        public const double DefaultMandrelClearanceRadially=3.0;
        public const double DefaultBlankClearanceRadially=0.0;
        /// <summary>
        /// Both deltas are handed to InitializeLongitudinalView. LongitudinalDeltaTheta also
        /// converts strip counts to degrees in the view methods, for example 90/10 gives 9 strips,
        /// and it seeds the ref argument of ToolpathSetSpeed in MakeToolpath.
        /// </summary>
        private  const double LongitudinalDeltaZ=3.0;
        private  const double LongitudinalDeltaTheta=10.0;

        /// <summary>
        /// These three values replace the %Rotation%, %HomeCommand% and %RadialOffset% tokens in
        /// the header text built by GetToolpathHeaderFooterStrings.
        /// </summary>
        private const string HomeRotationDefault="0";	//Default machine home position for a GeoModeller toolpath
        private const string HomeCommandDefault="G55 S12000";
        private const string HomeRadialOffsetDefault="0";

        /// <summary>
        /// GetCarvingPrefix picks one of these, and it is joined to a key suffix. For example
        /// "CarvingModel_" plus "checkRingAP" forms the setting key that AppSettingsSetUp seeds and
        /// AppSettingsToGM reads.
        /// </summary>
        private const string CarvingModelPrefix="CarvingModel_";	//Carving model configuration settings
        private const string BigCarvingModelPrefix="BigCarvingModel_";

        /// <summary>
        /// Seeded as the mandrel file setting; ReadMandrelFile joins the stored value to the fixed
        /// data path.
        /// </summary>
        private const string MandrelFileNameDefault="MANDRELBORNE.PRF";

        private GeoModeller gm;	//Instance of the GeoModeller Windows control
        private ApplicationSettings appSettings;	//Instance of the Application Settings WIndows control
        private string jobType;	//TT or TR
        private string obRootPath;	//ELNOREN Root
        /// <summary>
        /// Counts how many LongitudinalDeltaTheta-sized strips the longitudinal view has turned
        /// since InitializeLongitudinal reset it to 0. CameraOrient subtracts it to turn an
        /// absolute target into a relative move.
        /// </summary>
        private int currentLongitudinalStripPosition=0;	//Keep a track of the strip position on the longitudinal view
		
		/// <summary>
		/// Does no set-up; the four properties must be assigned before any other member is used.
		/// </summary>
		public GeoModellerManufacture()
		{
		}

        public GeoModeller GeoModeller
        {
            get
            {
                return gm;
            }
            set
            {
                gm=value;
            }
        }

        public ApplicationSettings ApplicationSettings
        {
            get
            {
                return appSettings;
            }
            set
            {
                appSettings=value;
            }
        }

        public string JobType
        {
            get
            {
                return jobType;
            }
            set
            {
                jobType=value;
            }
        }

        public string OBRootPath
        {
            get
            {
                return obRootPath;
            }
            set
            {
                obRootPath=value;
            }
        }

        /// <summary>
        /// Builds the default toolpath folder under the all-users application data folder.
        /// CheckToolpathDirectoryExists compares against it to decide whether a missing folder may
        /// be created.
        /// </summary>
        public string ToolpathPathDefault()
        {
            return Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"EvvoDor\Manufacture\Toolpaths");
        }

        /// <summary>
        /// Appends jobType directly after the combined path, so root "C:\Ob" with job type "TR"
        /// gives "C:\Ob\Manufacture\TR". OBRootPath must be set, because Path.Combine rejects null.
        /// </summary>
        private string FixedDataPathDefault()
        {
            return Path.Combine(OBRootPath, @"Manufacture\")+jobType;
        }

        /// <summary>
        /// Only values that read back as an empty string are replaced, so settings a user already
        /// has are kept. The two flags decide whether the big-carving and liner groups are seeded
        /// at all.
        /// </summary>
        public void AppSettingsSetUp(bool includeBigCarving, bool includeTECLiner)
        {

            //Read the all-user application settings
            //This is done to read any new machine settings that may have been written to the file by post-processing
            if (appSettings.ConfigFileExistAllUser())
            {
                appSettings.ReadSettings();
            }


            //For any settings that are blank in the current user's settings, set them to default values
            if (appSettings.GetMachineSetting("File_toolpathPath")=="")
            {
                appSettings.SetMachineSetting("File_toolpathPath", this.ToolpathPathDefault());
            }
            if (appSettings.GetMachineSetting("File_fixedDataPath")=="")
            {
                appSettings.SetMachineSetting("File_fixedDataPath", this.FixedDataPathDefault());
            }
            if (appSettings.GetMachineSetting("File_mandrelFileName")=="")
            {
                appSettings.SetMachineSetting("File_mandrelFileName", MandrelFileNameDefault);
            }
			
			if (appSettings.GetMachineSetting("Carver_machineType")=="")
			{
				// The machine type is stored as its integer enum value and read back as an int
				// before being cast to MachineType.
				appSettings.SetMachineSetting("Carver_machineType", (int)CPlusPlusTypes.MachineType.B1700);
			}
			// An axial range is seeded for each of the four machine types, but
			// GetMachineAxialRangeForCurrentMachineType later reads only the one matching
			// Carver_machineType.
			if (appSettings.GetMachineSetting("Carver_machineAxialRangeABT")=="")
			{
				appSettings.SetMachineSetting("Carver_machineAxialRangeABT", 615);
			}
			if (appSettings.GetMachineSetting("Carver_machineAxialRangeB1700")=="")
			{
				appSettings.SetMachineSetting("Carver_machineAxialRangeB1700", 750);
			}
			if (appSettings.GetMachineSetting("Carver_machineAxialRangeBMC5")=="")
			{
				appSettings.SetMachineSetting("Carver_machineAxialRangeBMC5", 750);
			}
			if (appSettings.GetMachineSetting("Carver_machineAxialRangeTRM")=="")
			{
				appSettings.SetMachineSetting("Carver_machineAxialRangeTRM", 574);
			}
            if (appSettings.GetMachineSetting("Carver_interferenceCheck")=="")
			{
				appSettings.SetMachineSetting("Carver_interferenceCheck", true);
			}
			if (appSettings.GetMachineSetting("Carver_toolRadiusInMM")=="")
			{
                // The default tool radius depends on the jobType field: "TR" gets 7.5 and any
                // other value gets 10. JobType must therefore be set before this runs.
                if (jobType=="TR")
                {
                    appSettings.SetMachineSetting("Carver_toolRadiusInMM", 7.5);
                } 
                else 
                {
                    appSettings.SetMachineSetting("Carver_toolRadiusInMM", 10);
                }
			}
			if (appSettings.GetMachineSetting("Carver_coarseTurnInDegrees")=="")
			{
				appSettings.SetMachineSetting("Carver_coarseTurnInDegrees", 5);
			}
			if (appSettings.GetMachineSetting("Carver_standardTurnInDegrees")=="")
			{
				appSettings.SetMachineSetting("Carver_standardTurnInDegrees", 5);
			}
			if (appSettings.GetMachineSetting("Carver_fineTurnInDegrees")=="")
			{
				appSettings.SetMachineSetting("Carver_fineTurnInDegrees", 3);
			}
			if (appSettings.GetMachineSetting("Carver_coarseFeedInMM")=="")
			{
				appSettings.SetMachineSetting("Carver_coarseFeedInMM", 2);
			}
			if (appSettings.GetMachineSetting("Carver_standardFeedInMM")=="")
			{
				appSettings.SetMachineSetting("Carver_standardFeedInMM", 2);
			}
			if (appSettings.GetMachineSetting("Carver_fineFeedInMM")=="")
			{
				appSettings.SetMachineSetting("Carver_fineFeedInMM", 1);
			}
			
			if (appSettings.GetMachineSetting("Carver_faceOffFeedInMM")=="")
			{
				appSettings.SetMachineSetting("Carver_faceOffFeedInMM", 4);
			}
			
			if (appSettings.GetMachineSetting("Carver_slowSpeed")=="")
			{
				appSettings.SetMachineSetting("Carver_slowSpeed", "");
			}
			if (appSettings.GetMachineSetting("Carver_mediumSpeed")=="")
			{
				appSettings.SetMachineSetting("Carver_mediumSpeed", "");
			}
			if (appSettings.GetMachineSetting("Carver_fastSpeed")=="")
			{
				appSettings.SetMachineSetting("Carver_fastSpeed", "");
			}
			if (appSettings.GetMachineSetting("Carver_slowSpeedDepthIntoBlank")=="")
			{
				appSettings.SetMachineSetting("Carver_slowSpeedDepthIntoBlank", "");
			}
			if (appSettings.GetMachineSetting("Carver_mediumSpeedDepthIntoBlank")=="")
			{
				appSettings.SetMachineSetting("Carver_mediumSpeedDepthIntoBlank", "");
			}
			if (appSettings.GetMachineSetting("Carver_fastSpeedDepthIntoBlank")=="")
			{
				appSettings.SetMachineSetting("Carver_fastSpeedDepthIntoBlank", "");
			}
			
			// The standard carving-model group is always seeded. MakeToolpath also reads
			// distanceFromTable as the fallback depth for the fast-speed zone.
			if (appSettings.GetMachineSetting("CarvingModel_distanceFromTable")=="")
			{
				appSettings.SetMachineSetting("CarvingModel_distanceFromTable", 1);
			}
			if (appSettings.GetMachineSetting("CarvingModel_checkRingAP")=="")
			{
				appSettings.SetMachineSetting("CarvingModel_checkRingAP", 200);
			}
			if (appSettings.GetMachineSetting("CarvingModel_checkRingML")=="")
			{
				appSettings.SetMachineSetting("CarvingModel_checkRingML", 200);
			}
			if (appSettings.GetMachineSetting("CarvingModel_checkRingHeight")=="")
			{
                appSettings.SetMachineSetting("CarvingModel_checkRingHeight", 35);
			}
			if (appSettings.GetMachineSetting("CarvingModel_checkRingFeed")=="")
			{
				appSettings.SetMachineSetting("CarvingModel_checkRingFeed", 3);
			}
			if (appSettings.GetMachineSetting("CarvingModel_checkRingTurnInDegrees")=="")
			{
				appSettings.SetMachineSetting("CarvingModel_checkRingTurnInDegrees", 10);
			}
			if (appSettings.GetMachineSetting("CarvingModel_checkRingNotchLength")=="")
			{
				// The notch length and depth default to 0 for the standard model;
				// CarvingAddCheckRingNotch adds nothing when the length is zero.
				appSettings.SetMachineSetting("CarvingModel_checkRingNotchLength", 0);
			}
			if (appSettings.GetMachineSetting("CarvingModel_checkRingNotchDepth")=="")
			{
				appSettings.SetMachineSetting("CarvingModel_checkRingNotchDepth", 0);
			}
            
            // Big-carving keys are seeded only on request and use their own defaults, including a
            // 30 by 9 check-ring notch.
            if (includeBigCarving)
            {
			    if (appSettings.GetMachineSetting("BigCarvingModel_distanceFromTable")=="")
			    {
				    appSettings.SetMachineSetting("BigCarvingModel_distanceFromTable", 1);
			    }
			    if (appSettings.GetMachineSetting("BigCarvingModel_checkRingAP")=="")
			    {
				    appSettings.SetMachineSetting("BigCarvingModel_checkRingAP", 202);
			    }
			    if (appSettings.GetMachineSetting("BigCarvingModel_checkRingML")=="")
			    {
				    appSettings.SetMachineSetting("BigCarvingModel_checkRingML", 202);
			    }
			    if (appSettings.GetMachineSetting("BigCarvingModel_checkRingHeight")=="")
			    {
                    appSettings.SetMachineSetting("BigCarvingModel_checkRingHeight", 35);
			    }
			    if (appSettings.GetMachineSetting("BigCarvingModel_checkRingFeed")=="")
			    {
				    appSettings.SetMachineSetting("BigCarvingModel_checkRingFeed", 3);
			    }
			    if (appSettings.GetMachineSetting("BigCarvingModel_checkRingTurnInDegrees")=="")
			    {
				    appSettings.SetMachineSetting("BigCarvingModel_checkRingTurnInDegrees", 10);
			    }
			    if (appSettings.GetMachineSetting("BigCarvingModel_checkRingNotchLength")=="")
			    {
				    appSettings.SetMachineSetting("BigCarvingModel_checkRingNotchLength", 30);
			    }
			    if (appSettings.GetMachineSetting("BigCarvingModel_checkRingNotchDepth")=="")
			    {
				    appSettings.SetMachineSetting("BigCarvingModel_checkRingNotchDepth", 9);
			    }
            }

            // The liner keys are only seeded here; no member of this class reads them back.
            if (includeTECLiner)
            {
				if (appSettings.GetMachineSetting("TECIndividualLiner_CreateAOP")=="")
				{
					appSettings.SetMachineSetting("TECIndividualLiner_CreateAOP", true);
				}
				if (appSettings.GetMachineSetting("TECIndividualLiner_CollarHeight")=="")
				{
					appSettings.SetMachineSetting("TECIndividualLiner_CollarHeight", 75);
				} 
				if (appSettings.GetMachineSetting("TECIndividualLiner_GapBetweenModelsAtProximalCollar")=="")
				{
					appSettings.SetMachineSetting("TECIndividualLiner_GapBetweenModelsAtProximalCollar", 10);
				}
				if (appSettings.GetMachineSetting("TECIndividualLiner_CollarRadialThickness")=="")
				{
					appSettings.SetMachineSetting("TECIndividualLiner_CollarRadialThickness", 25);
				}
				if (appSettings.GetMachineSetting("TECIndividualLiner_CollarBigModelBevelHeight")=="")
				{
					appSettings.SetMachineSetting("TECIndividualLiner_CollarBigModelBevelHeight", 35);
				}
				if (appSettings.GetMachineSetting("TECIndividualLiner_CollarSmallModelRadialAddOn")=="")
				{
					appSettings.SetMachineSetting("TECIndividualLiner_CollarSmallModelRadialAddOn", 10);
				}
				if (appSettings.GetMachineSetting("TECIndividualLiner_CollarSmallModelVerticalAddOn")=="")
				{
					appSettings.SetMachineSetting("TECIndividualLiner_CollarSmallModelVerticalAddOn", 3);
				}
            }
        }

		/// <summary>
		/// Maps the stored machine type to its own axial-range key. An unknown type leaves the
		/// result at OBNOVALUEDOUBLE. AppSettingsToGM, ReadBlankFile and ReadMandrelFile use the
		/// result to place geometry along z.
		/// </summary>
		private double GetMachineAxialRangeForCurrentMachineType()
		{
			double machineAxialRange=Constants.OBNOVALUEDOUBLE;
			switch ((CPlusPlusTypes.MachineType)appSettings.getMachineSettingInt("Carver_machineType", Constants.OBNOVALUEINT))
			{
				case CPlusPlusTypes.MachineType.ABT:
					machineAxialRange=appSettings.getMachineSettingDouble("Carver_machineAxialRangeABT", Constants.OBNOVALUEDOUBLE);
					break;
				case CPlusPlusTypes.MachineType.B1700:
					machineAxialRange=appSettings.getMachineSettingDouble("Carver_machineAxialRangeB1700", Constants.OBNOVALUEDOUBLE);
					break;
				case CPlusPlusTypes.MachineType.BMC5:
					machineAxialRange=appSettings.getMachineSettingDouble("Carver_machineAxialRangeBMC5", Constants.OBNOVALUEDOUBLE);
					break;
				case CPlusPlusTypes.MachineType.TRM:
					machineAxialRange=appSettings.getMachineSettingDouble("Carver_machineAxialRangeTRM", Constants.OBNOVALUEDOUBLE);
					break;
			}
			return machineAxialRange;
		}

		/// <summary>
		/// Copies the settings into the control: machine parameters once, then carving-model
		/// parameters for each of the two carving models the control holds. AppSettingsSetUp should
		/// run first so the keys have values.
		/// </summary>
		public void AppSettingsToGM()
		{
            //Transfer the application settings into the GeoModeller instance.

            string originalGM=GeoModeller.CarvingGM;
            CPlusPlusTypes.MachineParameters gmMachineParams=new CPlusPlusTypes.MachineParameters();
            CPlusPlusTypes.CarvingModelParameters gmCarvingModelParams=new CPlusPlusTypes.CarvingModelParameters();

            //Machine parameters
            gmMachineParams.machineType=(CPlusPlusTypes.MachineType)appSettings.getMachineSettingInt("Carver_machineType", Constants.OBNOVALUEINT);
			// Resolves the range for the machine type read on the line above, through the same
			// setting.
			gmMachineParams.machineAxialRange=GetMachineAxialRangeForCurrentMachineType();
			gmMachineParams.toolRadiusInMM=appSettings.getMachineSettingDouble("Carver_toolRadiusInMM", Constants.OBNOVALUEDOUBLE);
			gmMachineParams.coarseTurnInDegrees=appSettings.getMachineSettingDouble("Carver_coarseTurnInDegrees", Constants.OBNOVALUEDOUBLE);
			gmMachineParams.standardTurnInDegrees=appSettings.getMachineSettingDouble("Carver_standardTurnInDegrees", Constants.OBNOVALUEDOUBLE);
			gmMachineParams.fineTurnInDegrees=appSettings.getMachineSettingDouble("Carver_fineTurnInDegrees", Constants.OBNOVALUEDOUBLE);
			gmMachineParams.coarseFeedInMM=appSettings.getMachineSettingDouble("Carver_coarseFeedInMM", Constants.OBNOVALUEDOUBLE);
			gmMachineParams.standardFeedInMM=appSettings.getMachineSettingDouble("Carver_standardFeedInMM", Constants.OBNOVALUEDOUBLE);
			gmMachineParams.fineFeedInMM=appSettings.getMachineSettingDouble("Carver_fineFeedInMM", Constants.OBNOVALUEDOUBLE);
			gmMachineParams.faceOffFeedInMM=appSettings.getMachineSettingDouble("Carver_faceOffFeedInMM", Constants.OBNOVALUEDOUBLE);
			
			// Speeds are read as integers, while the related depths are read as doubles in
			// MakeToolpath.
			gmMachineParams.slowSpeed=appSettings.getMachineSettingInt("Carver_slowSpeed", Constants.OBNOVALUEINT);
			gmMachineParams.mediumSpeed=appSettings.getMachineSettingInt("Carver_mediumSpeed", Constants.OBNOVALUEINT);
			gmMachineParams.fastSpeed=appSettings.getMachineSettingInt("Carver_fastSpeed", Constants.OBNOVALUEINT);
            
            // The struct is handed to the control in one assignment; later partial changes, as in
            // CarvingSetRadiusAfterFaceOff, read it back, change a field and assign it again.
            gm.MachineParas=gmMachineParams;

            //Carving model parameters
            for (int i=0; i<2; i++)
            {
                // Switching CarvingGM is what makes GetCarvingPrefix return the matching prefix
                // and makes the CarvingModelParas assignment apply to that model. A model the
                // control does not hold is skipped.
                if (i==0)
                {
                    gm.CarvingGM=GMContentTypes.Carving;
                }
                else
                {
                    gm.CarvingGM=GMContentTypes.BigCarving;
                }
                if (gm.Exists(gm.CarvingGM))
                {
                    gmCarvingModelParams.distanceFromTable=appSettings.getMachineSettingDouble(GetCarvingPrefix()+"distanceFromTable", Constants.OBNOVALUEDOUBLE);
                    gmCarvingModelParams.checkRingAP=appSettings.getMachineSettingDouble(GetCarvingPrefix()+"checkRingAP", Constants.OBNOVALUEDOUBLE);
                    gmCarvingModelParams.checkRingML=appSettings.getMachineSettingDouble(GetCarvingPrefix()+"checkRingML", Constants.OBNOVALUEDOUBLE);
                    gmCarvingModelParams.checkRingHeight=appSettings.getMachineSettingDouble(GetCarvingPrefix()+"checkRingHeight", Constants.OBNOVALUEDOUBLE);
                    gmCarvingModelParams.checkRingFeed=appSettings.getMachineSettingDouble(GetCarvingPrefix()+"checkRingFeed", Constants.OBNOVALUEDOUBLE);
                    gmCarvingModelParams.checkRingTurnInDegrees=appSettings.getMachineSettingDouble(GetCarvingPrefix()+"checkRingTurnInDegrees", Constants.OBNOVALUEDOUBLE);
                    gmCarvingModelParams.checkRingNotchLength=appSettings.getMachineSettingDouble(GetCarvingPrefix()+"checkRingNotchLength", Constants.OBNOVALUEDOUBLE);
                    gmCarvingModelParams.checkRingNotchDepth=appSettings.getMachineSettingDouble(GetCarvingPrefix()+"checkRingNotchDepth", Constants.OBNOVALUEDOUBLE);
                    gm.CarvingModelParas=gmCarvingModelParams;
                }
            }         

            // Restores the selection saved at the start, since the loop leaves CarvingGM on
            // BigCarving.
            GeoModeller.CarvingGM=originalGM;

         }

        /// <summary>
        /// Rebuilds the longitudinal view for either the big or the standard carving model. It
        /// optionally loads the blank, then registers each model with its colour and display flags.
        /// </summary>
        public void InitializeLongitudinal(string blankFileName, bool makeBigCarving)
        {
            bool camberPresent=false;
            string originalActive=gm.Active;

            // A non-zero value under this key sets camberPresent, which is passed only to the main
            // carving model's view entry.
            if (appSettings.getMachineSettingDouble("CarvingModel_CheckRingHeight", 0)!=0)
            {
                camberPresent=true;
            }

            if (makeBigCarving)
            {
                gm.InitializeLongitudinalView(LongitudinalDeltaZ, LongitudinalDeltaTheta, GMContentTypes.BigCarving);
            }
            else
            {
                gm.InitializeLongitudinalView(LongitudinalDeltaZ, LongitudinalDeltaTheta, GMContentTypes.Carving);
            }
            // The freshly initialised view starts at strip 0, so the counter used by CameraOrient
            // and RotateLongitudinalView is reset to match.
            currentLongitudinalStripPosition=0;

            // An empty name skips loading, but the "Blank" entry is still added to the view below.
            if (blankFileName!="")
            {
                ReadBlankFile(blankFileName);
            }

            // With a big carving both models are shown. Only the big one receives camberPresent
            // and the following true flag; the standard model gets false for both.
            if (makeBigCarving)
            {
                gm.AddGMToLongitudinalView(GMContentTypes.BigCarving, "Blue", false, true, true, camberPresent, true, false, false);
                gm.AddGMToLongitudinalView(GMContentTypes.Carving, "Blue", false, true, true, false, false, false, false);
			}
            else
            {
                gm.AddGMToLongitudinalView(GMContentTypes.Carving, "Blue", false, true, true, camberPresent, true, false, false);
            }

            gm.AddGMToLongitudinalView("Blank", "Red", true, false, false, false, false, true, true);
						
			gm.AddGMToLongitudinalView("Mandrel", "Red", true, false, false, false, false, true, false);

            // Loading the blank switches Active, so the caller's selection is restored here.
            gm.Active=originalActive;
        }

        /// <summary>
        /// Reads the current carving parameters, changes the face-off radius and writes them back.
        /// It then clears radiusAfterFaceOff and optionally places the model in the blank.
        /// AppSettingsToGM must have set MachineParas so the tool radius is available.
        /// </summary>
        public void CarvingModelSetUp(bool carveDistalNipple, bool positionInBlank, bool setOnAxis)
        {
            CPlusPlusTypes.CarvingModelParameters gmCarvingModelParams=gm.CarvingModelParas;
                        
            if (carveDistalNipple)
            {
                gmCarvingModelParams.faceOffRadius=0.0;
            }
            else
            {
                // Without the distal nipple the face-off radius is the negated tool radius; for
                // example a 10 mm tool gives -10.
                gmCarvingModelParams.faceOffRadius=-gm.MachineParas.toolRadiusInMM;
            }
            
            gm.CarvingModelParas=gmCarvingModelParams;
            CarvingSetRadiusAfterFaceOff(0.0);
            if (positionInBlank)
            {
                CarvingPositionInBlank(setOnAxis);
            }
        }

        /// <summary>
        /// Works on a copy named madeGM so the existing model stays unchanged. It selects the copy,
        /// builds option flags from the arguments and machine type, and generates the toolpath. It
        /// then adds the optional notch, sets speed zones near the blank end, and restores both
        /// selections.
        /// </summary>
        public void MakeToolpath(string existingGM, string madeGM, bool calcHome, bool doFaceOff, bool addCheckRing, bool addCheckRingNotch)
        {
            string originalCarvingGM, originalActive;

            originalCarvingGM=gm.CarvingGM;
            originalActive=gm.Active;
            
			//Make a copy of the the model of the model of liner to be carved (usually BigCarving or Carving)
            gm.Copy(existingGM, madeGM);
            
            //Set the liner model (usually BigCarving or Carving) as active
            gm.CarvingGM=madeGM;
            // Both CarvingGM and Active point at the copy, so the mirror, check ring and toolpath
            // calls below all act on it.
            gm.Active=madeGM;

            if (gm.MachineParas.machineType==CPlusPlusTypes.MachineType.BMC5
                | gm.MachineParas.machineType==CPlusPlusTypes.MachineType.TRM)
            {//If it's going on one of theses machines, mirror so that this toolpath is a mirror image of the same liner carved on another machine
                gm.Mirror();
            }
			
			//Make the toolpath
            CPlusPlusTypes.MakeToolpathOption makeToolpathOption=CPlusPlusTypes.MakeToolpathOption.typeCircular | CPlusPlusTypes.MakeToolpathOption.axisSet | CPlusPlusTypes.MakeToolpathOption.checkRing;
            if (calcHome)
            {
                makeToolpathOption |= CPlusPlusTypes.MakeToolpathOption.home;
            }
            if (doFaceOff)
            {
                makeToolpathOption |= CPlusPlusTypes.MakeToolpathOption.faceOff;
            }
            // ABT gets faceOffToPlane and the other three known types get angularTurn; any other
            // type gets neither.
            switch (gm.MachineParas.machineType)
            {
                case CPlusPlusTypes.MachineType.ABT:
                    makeToolpathOption |= CPlusPlusTypes.MakeToolpathOption.faceOffToPlane;
                    break;
                case CPlusPlusTypes.MachineType.B1700:
                case CPlusPlusTypes.MachineType.BMC5:
                case CPlusPlusTypes.MachineType.TRM:
                    makeToolpathOption |= CPlusPlusTypes.MakeToolpathOption.angularTurn;
                    break;
            }
            // A missing interference-check setting counts as false.
            if (appSettings.getMachineSettingBoolean("Carver_interferenceCheck", false))
            {
                makeToolpathOption |= CPlusPlusTypes.MakeToolpathOption.interferenceCheck ;
            }

            // The check ring truncates and extends the copied model, so it must be added before
            // the toolpath is generated.
            if (addCheckRing)
            {
                AddCheckRing();
            }
            
            double bevelStartEndPosition=0.0;
            // The control writes bevelStartEndPosition back through ref; the notch below uses it
            // as its base z.
            gm.MakeToolpath(makeToolpathOption, ref bevelStartEndPosition);
            
            if (addCheckRingNotch)
            {
                if (gm.CarvingModelParas.checkRingNotchDepth!=Constants.OBNOVALUEDOUBLE
                    && gm.CarvingModelParas.checkRingNotchLength!=Constants.OBNOVALUEDOUBLE)
                {
                    // The notch sits at the returned position plus the notch depth. For example, a
                    // position of 40 with the big-carving depth of 9 gives z 49, with length 30.
                    // The step is skipped if either setting is unset.
                    CarvingAddCheckRingNotch(bevelStartEndPosition+gm.CarvingModelParas.checkRingNotchDepth, gm.CarvingModelParas.checkRingNotchLength);
                }
            }
            
            //Slow down machine when near end of blank
			CPlusPlusTypes.Vec3D blankCentroid=new CPlusPlusTypes.Vec3D();
			CPlusPlusTypes.Vec3D blankRadii=new CPlusPlusTypes.Vec3D();
			// Active is switched to Blank only long enough to read its bounds; blankCentroid.z is
			// the base for all three speed thresholds.
			string originalActive2=gm.Active;
			gm.Active="Blank";
			gm.EnquireModelBounds(blankCentroid, blankRadii, false);
			gm.Active=originalActive2;
			
            double toolRadius=appSettings.getMachineSettingDouble("Carver_toolRadiusInMM", 10.7);

			// Depths cascade when unset. Fast falls back to the standard model's
			// distanceFromTable, medium to fast plus tool radius, and slow to medium plus tool
			// radius. For example, with a distance of 1 and a radius of 10 the depths are 1, 11
			// and 21.
			double fastSpeedDepthIntoBlank=appSettings.getMachineSettingDouble("Carver_fastSpeedDepthIntoBlank", Constants.OBNOVALUEDOUBLE);
			if (fastSpeedDepthIntoBlank==Constants.OBNOVALUEDOUBLE)
			{
				fastSpeedDepthIntoBlank=appSettings.getMachineSettingDouble("CarvingModel_distanceFromTable", Constants.OBNOVALUEDOUBLE);
			}
			
			double mediumSpeedDepthIntoBlank=appSettings.getMachineSettingDouble("Carver_mediumSpeedDepthIntoBlank", Constants.OBNOVALUEDOUBLE);
            if (mediumSpeedDepthIntoBlank==Constants.OBNOVALUEDOUBLE)
			{
				mediumSpeedDepthIntoBlank=fastSpeedDepthIntoBlank+toolRadius;
			}

			double slowSpeedDepthIntoBlank=appSettings.getMachineSettingDouble("Carver_slowSpeedDepthIntoBlank", Constants.OBNOVALUEDOUBLE);
			if (slowSpeedDepthIntoBlank==Constants.OBNOVALUEDOUBLE)
			{
				slowSpeedDepthIntoBlank=mediumSpeedDepthIntoBlank+toolRadius;
			}
			
			// bevelStartEndPosition is reused as the ref argument and reset before each call,
			// because ToolpathSetSpeed can write back through it.
			bevelStartEndPosition=LongitudinalDeltaTheta;
			if (appSettings.getMachineSettingDouble("Carver_slowSpeed", Constants.OBNOVALUEDOUBLE)!=Constants.OBNOVALUEDOUBLE
			                    && slowSpeedDepthIntoBlank!=Constants.OBNOVALUEDOUBLE)
			{
				// Levels 1, 2 and 3 are used for slow, medium and fast, applied in that order.
				// Each level applies only when both its speed and its depth have values.
				gm.ToolpathSetSpeed(blankCentroid.z+slowSpeedDepthIntoBlank, ref bevelStartEndPosition, 1);
			}
			
			bevelStartEndPosition=LongitudinalDeltaTheta;
			if (appSettings.getMachineSettingDouble("Carver_mediumSpeed", Constants.OBNOVALUEDOUBLE)!=Constants.OBNOVALUEDOUBLE
			                    && mediumSpeedDepthIntoBlank!=Constants.OBNOVALUEDOUBLE)
			{
				gm.ToolpathSetSpeed(blankCentroid.z+mediumSpeedDepthIntoBlank, ref bevelStartEndPosition, 2);
			}
			
			bevelStartEndPosition=LongitudinalDeltaTheta;
			if (appSettings.getMachineSettingDouble("Carver_fastSpeed", Constants.OBNOVALUEDOUBLE)!=Constants.OBNOVALUEDOUBLE
			                    && fastSpeedDepthIntoBlank!=Constants.OBNOVALUEDOUBLE)
			{
				gm.ToolpathSetSpeed(blankCentroid.z+fastSpeedDepthIntoBlank, ref bevelStartEndPosition, 3);
			}
			
			//Reset original GeoModeller properties
            gm.CarvingGM=originalCarvingGM;
            gm.Active=originalActive;
            			
        }

        /// <summary>
        /// Only the default toolpath folder, with or without a trailing separator, is created when
        /// missing. An administrator also gets all-user access granted on it. Any other missing
        /// folder raises MissingToolpathsDirectory.
        /// </summary>
        public void CheckToolpathDirectoryExists(string toolpathPath)
        {
            if (toolpathPath==ToolpathPathDefault() || toolpathPath==(ToolpathPathDefault()+Path.DirectorySeparatorChar))
            {
                if (!Directory.Exists(toolpathPath))
                {
                    Directory.CreateDirectory(toolpathPath);
                    if (SecurityFnc.CurrentUserIsAdmin())
                    {
                        SecurityFnc.SetFolderAllUsersAccess(toolpathPath);
                    }
                }
            }
            else
            {
                if (!Directory.Exists(toolpathPath))
                {
                    throw new GeoModellerManufactureException(GeoModellerManufactureException.MissingToolpathsDirectory);
                }
            }
        }

        /// <summary>
        /// Resolves the file's full path before taking its directory, so a relative name is checked
        /// against the current directory. The chosen model is selected only for the duration of the
        /// save.
        /// </summary>
        public void SaveToolpath(string whichGM, string headerString, string footerString, string toolpathFileName)
        {
            string originalCarvingGM;

            originalCarvingGM=gm.CarvingGM;

            CheckToolpathDirectoryExists(Path.GetDirectoryName(Path.GetFullPath(toolpathFileName)));

            gm.CarvingGM=whichGM;
            gm.SaveToolpath(headerString, footerString, toolpathFileName);

            gm.CarvingGM=originalCarvingGM;
        }

        /// <summary>
        /// Names the file from type and ID with a machine-specific prefix and extension. For
        /// example, type "A" and ID "123" on BMC5 give "BMC5_A123.MPF". An unknown machine type
        /// leaves the name empty, so Path.Combine returns toolpathPath itself.
        /// </summary>
        public string GetToolpathFilename(string toolpathPath, string productionType, string productionID)
        {
            string toolpathFilename="";
            switch (gm.MachineParas.machineType)
            {
				case CPlusPlusTypes.MachineType.ABT:
                    toolpathFilename+=productionType+productionID+".PTH";
                    break;
                case CPlusPlusTypes.MachineType.B1700:
                    toolpathFilename+=productionType+productionID+".MPF";
                    break;
                case CPlusPlusTypes.MachineType.BMC5:
                    toolpathFilename+="BMC5_"+productionType+productionID+".MPF";
                    break;
                case CPlusPlusTypes.MachineType.TRM:
                    toolpathFilename+="TRM_"+productionType+productionID+".MPF";
                    break;
            }
            
            return (Path.Combine(toolpathPath, toolpathFilename));
     }

        /// <summary>
        /// ABT gets empty header and footer with no files read. The other three types start the
        /// header with a one-line comment naming the machine and blank, where TRM uses parentheses
        /// and the others a leading semicolon. The machine's .hdr and .ftr files from the fixed
        /// data folder are then appended or loaded.
        /// </summary>
        public void GetToolpathHeaderFooterStrings(string blankFileName, string productionID, string recycleBlankString, out string headerString, out string footerString)
        {
            string headerFilename="";
            string footerFilename="";

            headerString=footerString="";
            switch (gm.MachineParas.machineType)
            {
                case CPlusPlusTypes.MachineType.ABT:
                    headerString="";
                    footerString="";
                    headerFilename="";
                    footerFilename="";
                    break;
                case CPlusPlusTypes.MachineType.B1700:
                case CPlusPlusTypes.MachineType.BMC5:
                case CPlusPlusTypes.MachineType.TRM:
                    switch (gm.MachineParas.machineType)
                    {
                        case CPlusPlusTypes.MachineType.B1700:
                            headerString=";B1700, Blank - "+blankFileName;
                            headerFilename=Path.Combine(appSettings.GetMachineSetting("File_fixedDataPath"), "B1700.hdr");
                            footerFilename=Path.Combine(appSettings.GetMachineSetting("File_fixedDataPath"), "B1700.ftr");
                            break;
                        case CPlusPlusTypes.MachineType.BMC5:
                            headerString=";BMC5, Blank - "+blankFileName;
                            headerFilename=Path.Combine(appSettings.GetMachineSetting("File_fixedDataPath"), "BMC5.hdr");
                            footerFilename=Path.Combine(appSettings.GetMachineSetting("File_fixedDataPath"), "BMC5.ftr");
                            break;
                        case CPlusPlusTypes.MachineType.TRM:
                            headerString="(TRM, Blank - "+blankFileName;
                            headerFilename=Path.Combine(appSettings.GetMachineSetting("File_fixedDataPath"), "TRM.hdr");
                            footerFilename=Path.Combine(appSettings.GetMachineSetting("File_fixedDataPath"), "TRM.ftr");
                            break;
                    }
                    
                    // A non-empty recycle note is added inside the comment, before TRM's closing
                    // parenthesis.
                    if (recycleBlankString!="")
                    {
                        headerString+=", "+recycleBlankString;
                    }
                    

                    if (gm.MachineParas.machineType==CPlusPlusTypes.MachineType.TRM)
                    {
                        headerString+=")";
                    }
                    
                    headerString+="\n";
                    break;
            }
            if (headerFilename!="")
            {
                if (!File.Exists(headerFilename))
                {
                    throw new GeoModellerManufactureException(GeoModellerManufactureException.MissingHeaderFile);
                }
                else
                {
                    StreamReader fileReader=File.OpenText(headerFilename);
                    headerString+=fileReader.ReadToEnd();
                    fileReader.Close();
                    // Carriage returns are stripped so the header uses bare line feeds, matching
                    // the "\n" added around it.
                    headerString=headerString.Replace("\r","");
                    headerString+="\n";
                }
            }

            // Tokens are replaced across the whole header, including the first comment line. Only
            // the header is processed; the footer is used as read, apart from stripping carriage
            // returns.
            headerString=headerString.Replace("%ProductionID%", productionID);
            headerString=headerString.Replace("%BlankFilename%", blankFileName);
            headerString=headerString.Replace("%Rotation%", HomeRotationDefault);
            headerString=headerString.Replace("%HomeCommand%", HomeCommandDefault);
            headerString=headerString.Replace("%RadialOffset%", HomeRadialOffsetDefault);
            
            if (footerFilename!="")
            {
                if (!File.Exists(footerFilename))
                {
                    throw new GeoModellerManufactureException(GeoModellerManufactureException.MissingFooterFile);
                }
                else
                {
                    StreamReader fileReader=File.OpenText(footerFilename);
                    footerString=fileReader.ReadToEnd();
                    fileReader.Close();
                    footerString=footerString.Replace("\r","");
                }
            }
        }

        /// <summary>
        /// Returns 0 when neither gap is too small; the mandrel and blank results add up, so both
        /// clashing gives 3. Each gap is measured radially from the axis, between the distal-end
        /// landmark z and the proximal location z. An unset gap counts as no clash. For example, a
        /// mandrel gap of 2.5 against 3.0 and a blank gap of -0.5 against 0.0 give 1 + 2 = 3. The
        /// mandrel and blank must already be loaded.
        /// </summary>
        public int CarvingClashTest(double mandrelClearanceRadially, double blankClearanceRadially)
        {//returns 1 if mandrel clash
         //returns 2 if blank clash
         //returns 3 if both clash
            
            int returnValue=0;
            double minGap=0.0;
            double minGapEndX=0.0;
            double minGapEndY=0.0;
            string originalActive;

            originalActive=gm.Active;
            gm.Active=gm.CarvingGM;
            gm.GeoModelsMinGapStats(gm.CarvingGM, gm.MandrelGM, CPlusPlusTypes.GeoModelsMinGapStatsOption.radialFromAxis, gm.LandmarkEnquireXYZ(CPlusPlusTypes.Landmark.modelDistalEndOfLandmarks).z, gm.LandmarkEnquireXYZ(CPlusPlusTypes.Landmark.proximalFromLocation).z, ref minGap, ref minGapEndX, ref minGapEndY);
            if (minGap!=Constants.OBNOVALUEDOUBLE && minGap<mandrelClearanceRadially)
            {
                returnValue=1;
            }
					
            gm.GeoModelsMinGapStats(gm.CarvingGM, gm.BlankGM, CPlusPlusTypes.GeoModelsMinGapStatsOption.radialFromAxis, gm.LandmarkEnquireXYZ(CPlusPlusTypes.Landmark.modelDistalEndOfLandmarks).z, gm.LandmarkEnquireXYZ(CPlusPlusTypes.Landmark.proximalFromLocation).z, ref minGap, ref minGapEndX, ref minGapEndY);
            if (minGap!=Constants.OBNOVALUEDOUBLE && minGap<blankClearanceRadially)
            {
                returnValue+=2;
            }
            gm.Active=originalActive;
            return returnValue;
        }

        /// <summary>
        /// Selects the named model only for the check, passing a fixed 3.0 to the control, then
        /// restores the previous selection.
        /// </summary>
        public bool ToolpathOutsideMandrel(string carvingGM)
        {
            bool outsideMandrel;
            string originalCarvingGM=gm.CarvingGM;

            gm.CarvingGM=carvingGM;
            outsideMandrel=gm.ToolpathOutsideMandrel(3.0);
            gm.CarvingGM=originalCarvingGM;
            return outsideMandrel;
        }

        /// <summary>
        /// Any selection other than the two carving models throws, so AppSettingsToGM depends on
        /// CarvingGM holding one of them.
        /// </summary>
        private string GetCarvingPrefix()
        {
            switch (gm.CarvingGM)
            {
                case GMContentTypes.Carving:
                    return CarvingModelPrefix;
                case GMContentTypes.BigCarving:
                    return BigCarvingModelPrefix;
                default:
                    throw new GeoModellerManufactureException("Bad carving model");
            }
        }

        /// <summary>
        /// Creates the "Blank" model and registers it as BlankGM, then loads it by the last three
        /// letters of the name, ignoring case. PRF loads as 2D and BNK as 3D; any other extension
        /// leaves the model created but empty. A missing file raises MissingBlankFile before
        /// anything is created.
        /// </summary>
        private void ReadBlankFile(string filename)
        {
            string originalActive=gm.Active;
            CPlusPlusTypes.Vec3D blankCentroid=new CPlusPlusTypes.Vec3D();
            CPlusPlusTypes.Vec3D blankRadii=new CPlusPlusTypes.Vec3D();

            if (!File.Exists(filename))
            {
                throw new GeoModellerManufactureException(GeoModellerManufactureException.MissingBlankFile);
            }
            gm.Create("Blank");
            gm.BlankGM="Blank";
            if (filename.Substring(filename.Length-3).ToUpper()=="PRF")
            {
                gm.Open2DBlankFile(filename);
            }
            else if (filename.Substring(filename.Length-3).ToUpper()=="BNK")
            {
                gm.Open3DBlankFile(filename);
            }

            //Place the blank at the end of the machine's axial range
            gm.Active="Blank";
            gm.EnquireModelBounds(blankCentroid, blankRadii, false);
            // The shift is the axial range minus the blank's z radius from EnquireModelBounds. For
            // example, a range of 750 and a z radius of 60 move the blank by +690.
            gm.Translate(new CPlusPlusTypes.Vec3D(0, 0, GetMachineAxialRangeForCurrentMachineType()-blankRadii.z));
            gm.Active=originalActive;
        }

        /// <summary>
        /// Builds the mandrel path from the two file settings and raises MissingMandrelFile if the
        /// file is absent. Only a PRF file is loaded. When translateToTable is set, the mandrel is
        /// shifted by the same range-minus-radius rule as the blank.
        /// </summary>
        public void ReadMandrelFile(bool translateToTable)
        {
            string originalActive=gm.Active;
            CPlusPlusTypes.Vec3D mandrelCentroid=new CPlusPlusTypes.Vec3D();
            CPlusPlusTypes.Vec3D mandrelRadii=new CPlusPlusTypes.Vec3D();
            string mandrelFileName=Path.Combine(appSettings.GetMachineSetting("File_fixedDataPath"), appSettings.GetMachineSetting("File_mandrelFileName"));

            if (!File.Exists(mandrelFileName))
            {
                throw new GeoModellerManufactureException(GeoModellerManufactureException.MissingMandrelFile);
            }
            gm.Create("Mandrel");
            gm.MandrelGM="Mandrel";
            if (mandrelFileName.Substring(mandrelFileName.Length-3).ToUpper()=="PRF")
            {
                gm.Open2DMandrelFile(mandrelFileName);
            }

            if (translateToTable)
            {
                gm.Active="Mandrel";
                gm.EnquireModelBounds(mandrelCentroid, mandrelRadii, false);
                gm.Translate(new CPlusPlusTypes.Vec3D(0, 0, GetMachineAxialRangeForCurrentMachineType()-mandrelRadii.z));
            }
            gm.Active=originalActive;
        }

        /// <summary>
        /// Read, change and write back, so every other machine parameter is kept as it was.
        /// </summary>
        private void CarvingSetRadiusAfterFaceOff(double radius)
        {
            CPlusPlusTypes.MachineParameters gmMachineParams=gm.MachineParas;
            gmMachineParams.radiusAfterFaceOff=radius;
            gm.MachineParas=gmMachineParams;
        }

        /// <summary>
        /// Moves the carving model so it sits in the blank. When setOnAxis is set, the model is
        /// first centred in x and y at its distal-end section and its axis is set. The z shift from
        /// CarvingTranslationRelativeToBlank is then applied, so the blank must already be loaded.
        /// </summary>
        private void CarvingPositionInBlank(bool setOnAxis)
        {
            string originalActive;

            originalActive=gm.Active;
            gm.Active=gm.CarvingGM;

            if (setOnAxis)
            {
                try
                {
                    gm.DistalEndLandmarkPosition();
                    CPlusPlusTypes.Vec3D landmark=gm.LandmarkEnquireXYZ(CPlusPlusTypes.Landmark.modelDistalEndOfLandmarks);
                    CPlusPlusTypes.SectionMeasurements st=gm.EnquireDimensionsAtZ(landmark.z);
                    // A closed section moves its centroid to x = y = 0. An open section uses the
                    // midpoints of the P/A and M/L extents; for example, p = 40 and a = -20 give
                    // an x shift of -10.
                    if (st.closed)
                    {//Section is enclosed, set on the centroid
                        gm.Translate(new CPlusPlusTypes.Vec3D(-st.centroid.x, -st.centroid.y, 0));
                    }
                    else
                    {//Section is not enclosed, set on the midpoints of the extremes
                        CPlusPlusTypes.PAMLExtent pamlExtent=gm.EnquireLandmarkExtents(landmark.z);
                        if (pamlExtent.p!=Constants.OBNOVALUEDOUBLE && pamlExtent.a!=Constants.OBNOVALUEDOUBLE && pamlExtent.m!=Constants.OBNOVALUEDOUBLE && pamlExtent.l!=Constants.OBNOVALUEDOUBLE)
                        {
                            gm.Translate(new CPlusPlusTypes.Vec3D(-((pamlExtent.p+pamlExtent.a)/2.0), -((pamlExtent.m+pamlExtent.l)/2.0), 0));
                        }
                        else
                        {
                            // A missing extent is thrown here only so the catch below reports it,
                            // like any other failure in this block, as CannotSetCarvingAxis.
                            throw new System.ApplicationException();
                        }
                    }
                    gm.SetAxis();
                }
                catch
                {
                    throw new GeoModellerManufactureException(GeoModellerManufactureException.CannotSetCarvingAxis);
                }
            }

            gm.Translate(new CPlusPlusTypes.Vec3D(0, 0, CarvingTranslationRelativeToBlank()));
            gm.Active=originalActive;
        }

        /// <summary>
        /// Measures on a temporary copy, so the check-ring truncation does not alter the real
        /// model. The reference z is the check-ring top centroid if one was added, otherwise the
        /// distal-end landmark. The result is the blank's z radius minus that z plus
        /// distanceFromTable; for example, 60 − (20 + 1) = 39. The copy is deleted before
        /// returning.
        /// </summary>
        private double CarvingTranslationRelativeToBlank()
        {
            string originalActive;
            CPlusPlusTypes.Vec3D modelDistalEndOfLandmarksCoords=new CPlusPlusTypes.Vec3D();
            CPlusPlusTypes.Vec3D blankCentroid=new CPlusPlusTypes.Vec3D();
            CPlusPlusTypes.Vec3D blankRadii=new CPlusPlusTypes.Vec3D();
            double zTranslation;

            originalActive=gm.Active;
            gm.Copy(gm.CarvingGM, "TmpForCarvingTranslation");
            gm.Active="TmpForCarvingTranslation";
            // Runs with the copy active, so the truncation and ring are applied to the copy.
            AddCheckRing();
            if (gm.LandmarkExists(CPlusPlusTypes.Landmark.centroidOfTopOfCheckRing))
            {
                modelDistalEndOfLandmarksCoords=gm.LandmarkEnquireXYZ(CPlusPlusTypes.Landmark.centroidOfTopOfCheckRing);
            }
            else
            {//No check ring, translate using distal end of landmarks
                modelDistalEndOfLandmarksCoords=gm.LandmarkEnquireXYZ(CPlusPlusTypes.Landmark.modelDistalEndOfLandmarks);
            }
            gm.Active="Blank";
            gm.EnquireModelBounds(blankCentroid, blankRadii, false);
            zTranslation=blankRadii.z-(modelDistalEndOfLandmarksCoords.z+gm.CarvingModelParas.distanceFromTable);
            
			//Reset active GM
			gm.Active=originalActive;

            gm.Delete("TmpForCarvingTranslation");
            return zTranslation;
        }

        /// <summary>
        /// A zero check-ring height means no ring, so the model is left untouched. Otherwise the
        /// model is truncated proximally from the distal-end landmark and the ring is added to the
        /// cut end.
        /// </summary>
        private void AddCheckRing()
        {
            if (gm.CarvingModelParas.checkRingHeight==0.0)
            {
                return;
            }
            gm.Truncate(CPlusPlusTypes.TruncateOption.proximalFromLocation, CPlusPlusTypes.Landmark.modelDistalEndOfLandmarks, 0.0, Constants.OBNOVALUEDOUBLE);
            gm.AddCheckRing();
        }

        /// <summary>
        /// Adds a radial move only when the length is set and non-zero. The move starts at half the
        /// check-ring AP on the +x side, for example x = 101 for AP 202, at the given z. It uses
        /// the check-ring feed, passed by ref, and moves by the negated length.
        /// </summary>
        private void CarvingAddCheckRingNotch(double notchLocationZ, double notchLength)
        {
            double feed;
            CPlusPlusTypes.Vec3D notchLocation=new CPlusPlusTypes.Vec3D();
            if (notchLength!=Constants.OBNOVALUEDOUBLE
                && notchLength!=0.0)
            {	
                notchLocation.x=(gm.CarvingModelParas.checkRingAP/2);
                notchLocation.y=0.0;
                notchLocation.z=notchLocationZ;
                feed=gm.CarvingModelParas.checkRingFeed;
                gm.ToolpathAddRadialMove(notchLocation, ref feed, -notchLength);
            }
        }

        /// <summary>
        /// The counter and view move by the same delta. When synchronised, the 3D camera orbits by
        /// delta times LongitudinalDeltaTheta, for example 3 strips give 30 degrees.
        /// </summary>
        public void RotateLongitudinalView(int deltaStrips, bool synchronise3DView)
        {
            currentLongitudinalStripPosition+=deltaStrips;
            gm.UpdateLongitudinal(deltaStrips);
            if (synchronise3DView)
            {
                gm.CameraOrbit(deltaStrips*LongitudinalDeltaTheta, 0);
            }
        }

        /// <summary>
        /// Turns a direction into an absolute strip target and moves by the difference from the
        /// counter; for example, posY targets 90/10 = 9, so from strip 4 the view moves 5. The
        /// lateral side and the other side swap the targets for negX and negY. The counter ends on
        /// the target, and the 3D camera is not orbited.
        /// </summary>
        public void CameraOrient(CPlusPlusTypes.Direction viewDirection)
        {
            int strips=0;

            if (gm.ShapeSide==CPlusPlusTypes.Side.lateral)
            {
                switch (viewDirection)
                {
                    case CPlusPlusTypes.Direction.posX:
                        strips=Convert.ToInt32(270/LongitudinalDeltaTheta)-currentLongitudinalStripPosition;
                        break;
                    case CPlusPlusTypes.Direction.posY:
                        strips=Convert.ToInt32(90/LongitudinalDeltaTheta)-currentLongitudinalStripPosition;
                        break;                    
                    case CPlusPlusTypes.Direction.negX:
                        strips=-currentLongitudinalStripPosition;
                        break;
                    case CPlusPlusTypes.Direction.negY:
                        strips=Convert.ToInt32(180/LongitudinalDeltaTheta)-currentLongitudinalStripPosition;
                        break;
                }
            }
            else
            {
                switch (viewDirection)
                {
                    case CPlusPlusTypes.Direction.posX:
                        strips=Convert.ToInt32(270/LongitudinalDeltaTheta)-currentLongitudinalStripPosition;
                        break;
                    case CPlusPlusTypes.Direction.posY:
                        strips=Convert.ToInt32(90/LongitudinalDeltaTheta)-currentLongitudinalStripPosition;
                        break;                    
                    case CPlusPlusTypes.Direction.negY:
                        strips=-currentLongitudinalStripPosition;
                        break;
                    case CPlusPlusTypes.Direction.negX:
                        strips=Convert.ToInt32(180/LongitudinalDeltaTheta)-currentLongitudinalStripPosition;
                        break;
                }
            }
            gm.UpdateLongitudinal(strips);
            currentLongitudinalStripPosition+=strips;
        }
    }
}
