/*
 * Moves job data between the shared job store and the socket view. On arrival at the tab,
 * JobDataToControlValues checks the photo results and copies job values into the data fields. It
 * then loads socket style, liner, sock and distal cup parameters through osHandler.Engine and
 * rebuilds the stump and socket only when something has changed. ControlValuesToJobData writes the
 * edited overlays and adjustments back, and it deletes any adjustment that is left at its neutral
 * value. Warnings queued by CheckRequiredJobDataAvailable route their buttons through
 * HandleTabModalButtonClick to other tabs. The jobFailedToBuild flag is set by TabSwitchWithTidyUp
 * and cleared at the start of each load; while it is set, validation fails and nothing is written
 * back.
 */
namespace MELTAZA.ELNOREN.Editors
{
    using MELTAZA.ELNOREN;
    using MELTAZA.ELNOREN.Data;
    using MELTAZA.ELNOREN.Forms;
    using MELTAZA.ELNOREN.Forms.Controls;
    using MELTAZA.ELNOREN.Tools;
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using CPlusPlusTypes = MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

    public partial class TTViewEditor : Editor2
    {
        /// <summary>
        /// Resets the socket build, and the manufacturing state in production builds, so a
        /// half-built model is not left behind. It restores the cursor that the build path set to
        /// wait. It sets jobFailedToBuild, which makes ControlValuesValid report invalid and makes
        /// ControlValuesToJobData skip its writes. Only then does it ask the host to show
        /// targetTab.
        /// </summary>
        private void TabSwitchWithTidyUp(string targetTab)  // this is for if there is a problem building anything up, then reset it and switch tab
        {
            InitialiseSocketBuild();
            if (this.productionVersion)
            {
                InitialiseManufacturing();
            }
            this.Cursor = Cursors.Default;
            jobFailedToBuild = true;
            OnTabSwitchRequest(new TabSwitchRequestedEventArgs(targetTab, false));
        }

        /// <summary>
        /// The tab's own status is Invalid, with the translation 10009 message added to controls,
        /// when the last build failed or the required data was missing on arrival. Otherwise it is
        /// Valid. Either way, the returned value comes from GetCombinedStatus of the base status
        /// and this tab's status.
        /// </summary>
        public override ValidStatus ControlValuesValid(IInvalidElementCollection controls)
        {
            ValidStatus baseValidStatus = base.ControlValuesValid(controls);

            if (jobFailedToBuild || !RequiredJobDataAvailableWhenArrivedAtTab)
            {
                controls.AddInvalidElement(GetTranslation(10009));
                return GetCombinedStatus(baseValidStatus, ValidStatus.Invalid);
            }

            return GetCombinedStatus(baseValidStatus, ValidStatus.Valid);
        }


        #region IEditor Members
        /// <summary>
        /// The checks short-circuit: the spec check runs only when the base check passes, and the
        /// photo check runs only when the spec check passes. So at most one of the two warnings is
        /// queued per call, and spec problems are reported before photo problems.
        /// </summary>
        protected override bool CheckRequiredJobDataAvailable()
        {
            bool result = base.CheckRequiredJobDataAvailable();

            if (result) result = CheckSpecInformationProvided();
            if (result) result = CheckPhotoInformationProvided();

            return result;
        }

        /// <summary>
        /// Checks that photo process has been successful and adds a warning to the tabModalWarnings list if not
        /// </summary>
        /// <returns>Whether everything checked out OK</returns>
        bool CheckPhotoInformationProvided()
        {
            bool result = true;
            // These are the same three conditions that JobDataToControlValues tests: the wizard is
            // not finished, or either overlay string is empty. The "GoFoto" button key queued here
            // is mapped to the photo tab in HandleTabModalButtonClick.
            if ((bool)GetJobValue("WizardFinished", false) == false
                || GetJobValue("AnteriorOverlay", "").ToString() == ""
                || GetJobValue("LateralOverlay", "").ToString() == "")
            {
                result = false;

                TabModalWarning warning = new TabModalWarning();
                warning.HeaderText = GetTranslation(10025, "Cannot Build Socket");
                warning.MessageText = GetTranslation(10003, "Photo processing is not complete");
                warning.AddButton(GetTranslation(10026, "Process Photos"), "GoFoto", false, true);
                QueueTabModalWarning(warning);
            }
            return result;
        }

        /// <summary>
        /// Checks that neccessary specification information has been provided and adds a warning to the tabModalWarnings list if not
        /// </summary>
        /// <returns>Whether everything checked out OK</returns>
        bool CheckSpecInformationProvided()
        {
            bool result = true;

            bool missingInformation = false;
            // Collects the labels of the missing values so that they can be joined into one
            // message. The only value checked in the code below is the socket style.
            var missingInfoParts = new System.Collections.Generic.List<string>();

            // Convert.ToString returns an empty string for null, so a stored null and a stored
            // empty style both count as missing.
            string socketStyle = Convert.ToString(GetJobValue("SocketStyle", ""));
            if (String.IsNullOrEmpty(socketStyle))
            {
                missingInformation = true;
                missingInfoParts.Add(GetTranslation(10027, "Socket style"));
            }

            if (missingInformation)
            {
                string missingData = "";
                // Joins the labels with ", ". For example, the labels "Socket style" and "X"
                // become "Socket style, X", and a single label is left as it is with no separator.
                foreach (string missingInfoPart in missingInfoParts)
                {
                    if (missingData != "") missingData += ", ";
                    missingData += missingInfoPart;
                }

                TabModalWarning warning = new TabModalWarning();
                warning.HeaderText = GetTranslation(10025, "Cannot Build Socket");
                // The list of missing values is appended to the default text passed to
                // GetTranslation, after two blank lines. The "GoSpecification" key is handled in
                // HandleTabModalButtonClick.
                warning.MessageText = GetTranslation(10028, "The following values must be set on the specification tab before a socket can be built:" + Environment.NewLine + Environment.NewLine + missingData);
                warning.AddButton(GetTranslation(10029, "Go To Specification"), "GoSpecification", false, true);
                QueueTabModalWarning(warning);

                result = false;
            }
            return result;
        }

        protected override void HandleTabModalButtonClick(string buttonKey)
        {
            // The base handler runs first. The two keys queued by the check methods then map to
            // the "Specification" and "TTFotoEditor" tabs, and any other key does nothing further
            // here.
            base.HandleTabModalButtonClick(buttonKey);
            if (buttonKey == "GoSpecification")
            {
                OnTabSwitchRequest(new TabSwitchRequestedEventArgs("Specification", false));
            }
            else if (buttonKey == "GoFoto")
            {
                OnTabSwitchRequest(new TabSwitchRequestedEventArgs("TTFotoEditor", false));
            }
        }

        /// <summary>
        /// Returns the base result when the load succeeds. It returns false only after the photo
        /// check fails or a non-fatal liner error occurs, and in both cases it has already switched
        /// tabs. Other build failures are thrown as OBException.
        /// </summary>
        public override bool JobDataToControlValues()
        {
            // The time at which this function is called is very loosely defined.

            // It is called when this tab is selected, which is the desired behaviour.

            // It is also called when any tab is selected and this tab has not yet been selected, to
            // refresh the job details in the other tabs. This is undesirable.
            // To accommodate this, GetJobValue() does not actually return any data unless it has been called
            // while this tab is displayed. This means that, the first time this code is called, it will
            // always fail to retrieve any values or do anything useful.
            // In theory, we could just check if there is any data, and exit gracefully if not.
            // Unfortunately, the socket tab is also required on the stump tweaking screen and we don't
            // want to decimate the stump tweaking screen in the way that not building sockets would do.


            bool result = base.JobDataToControlValues();
            // maskDirty records that a job value differs from the cached copy in data. The other
            // three flags are set by the Load methods. A rebuild happens only when at least one
            // flag is true, so re-entering the tab with unchanged data keeps the existing model.
            bool maskDirty = false;
            string val;
            int intVal;
            bool linerDirty = false;
            bool sockDirty = false;
            bool distalCupDirty = false;
            // Cleared before any checks so that an earlier failure does not keep the tab invalid.
            // TabSwitchWithTidyUp sets it again if this load fails.
            jobFailedToBuild = false;
            // Hides the reductions warning up front. LoadSocketBuildParameters shows it again when
            // the style's settings ask for it.
            HighlightReductionDefaultsMessage(false);
            // When the required data was not available on arrival, nothing is loaded or rebuilt
            // and the base result is returned.
            if (RequiredJobDataAvailableWhenArrivedAtTab)
            {
                GM.HardwareAcceleration = this.GetMachineSettingBoolean("GLHardwareAcceleration", true);
                GM.DisplayGLWarnings = this.GetUserSettingBoolean("DisplayGLWarnings", true);
                string preferredViewForLandmarkLevels;
                preferredViewForLandmarkLevels = this.GetMachineSetting("PreferredViewForLandmarkLevels", "Lateral");
                // Only "Anterior" changes the preferred view fields. Any other value, including
                // the default "Lateral", leaves whatever data already holds.
                if (preferredViewForLandmarkLevels == "Anterior")
                {
                    data.preferredViewForLandmarkLevels = Direction.Anterior;
                    data.unpreferredViewForLandmarkLevels = Direction.Lateral;
                }

                // Ideally we'd have a "does this value exist" function.
                // Not possible as long as we're using a wrapper we don't understand the structure of.
                // So just assume that an inaccessible value is null

                if ((bool)GetJobValue("WizardFinished", false) == false
                    || GetJobValue("AnteriorOverlay", "").ToString() == ""
                    || GetJobValue("LateralOverlay", "").ToString() == "")
                {
                    // Shows the message and leaves for the photo tab. It returns false before any
                    // job value is copied into data, so the cached values and the model stay
                    // untouched.
                    MessageBox.Show(GetTranslation(10003));
                    TabSwitchWithTidyUp("TTFotoEditor");
                    return false;
                }

                // Each job value is compared with its cached copy in data, and only a difference
                // marks the mask dirty. For example, if both hold style "A", this field causes no
                // rebuild.
                val = GetJobValue("SocketStyle", "").ToString();
                if (data.socketStyle != val)
                {
                    data.socketStyle = val;
                    maskDirty = true;
                }

                // The stored integer is compared with the cached Side value cast to int, and it is
                // stored back as a Side.
                intVal = (int)GetJobValue("AmputationSide");
                if ((int)data.amputationSide != intVal)
                {
                    data.amputationSide = (Side)intVal;
                    maskDirty = true;
                }

                val = GetJobValue("AnteriorOverlay", "").ToString();
                if (data.anteriorOverlay != val)
                {
                    data.anteriorOverlay = val;
                    maskDirty = true;
                }

                val = GetJobValue("LateralOverlay", "").ToString();
                if (data.lateralOverlay != val)
                {
                    data.lateralOverlay = val;
                    maskDirty = true;
                }

                // Convert.ToInt32 accepts whatever numeric type was stored and rounds doubles to
                // the nearest even integer, so 2.5 becomes 2. The default 0 is the neutral value
                // that ControlValuesToJobData deletes instead of storing.
                intVal = System.Convert.ToInt32(GetJobValue("ProximalReductionPercentageAdjustment", 0));
                if (data.proximalReductionPercentageAdjustment != intVal)
                {
                    data.proximalReductionPercentageAdjustment = intVal;
                    maskDirty = true;
                }

                intVal = System.Convert.ToInt32(GetJobValue("DistalReductionPercentageAdjustment", 0));
                if (data.distalReductionPercentageAdjustment != intVal)
                {
                    data.distalReductionPercentageAdjustment = intVal;
                    maskDirty = true;
                }

                intVal = System.Convert.ToInt32(GetJobValue("DistalLengthStretchAdjustment", 0));
                if (data.distalLengthStretchAdjustment != intVal)
                {
                    data.distalLengthStretchAdjustment = intVal;
                    maskDirty = true;
                }
                // Constants.OBNOVALUEINT is the default here and is also the value that
                // ControlValuesToJobData treats as unset. A deleted key therefore reloads as the
                // same value and does not mark the mask dirty.
                intVal = System.Convert.ToInt32(GetJobValue("ProximalMLRequired", Constants.OBNOVALUEINT));
                if (data.proximalMLRequired != intVal)
                {
                    data.proximalMLRequired = intVal;
                    maskDirty = true;
                }
                // The liner plate angle and offsets feed maskDirty rather than linerDirty, so
                // changing them triggers the same rebuild as the other mask values.
                intVal = System.Convert.ToInt32(GetJobValue("LinerDistalPlateAngle", 0));
                if (data.linerDistalPlateAngle != intVal)
                {
                    data.linerDistalPlateAngle = intVal;
                    maskDirty = true;
                }

                intVal = System.Convert.ToInt32(GetJobValue("LinerDistalPlateOffsetX", 0));
                if (data.linerDistalPlateOffsetX != intVal)
                {
                    data.linerDistalPlateOffsetX = intVal;
                    maskDirty = true;
                }

                intVal = System.Convert.ToInt32(GetJobValue("LinerDistalPlateOffsetY", 0));
                if (data.linerDistalPlateOffsetY != intVal)
                {
                    data.linerDistalPlateOffsetY = intVal;
                    maskDirty = true;
                }

                var osEngine = (IOptionSelectorQueryable)GetStateValue("osEngine");
                // The engine is taken from shared state on each load and wrapped in a new handler.
                // The Load methods below all query through osHandler.Engine, so this must happen
                // first.
                osHandler = new OptionSelectorHandler(osEngine);

                // Build parameters are looked up by data.socketStyle, so this call must come after
                // the style is copied above. The liner, sock and distal cup loaders each compare
                // the article code with the one they cached and set their own flag.
                LoadSocketBuildParameters();
                LoadLiner(ref linerDirty);
                LoadSock(ref sockDirty);
                LoadDistalCup(ref distalCupDirty);

                if (maskDirty || linerDirty || sockDirty || distalCupDirty)
                {
                    // The wait cursor is restored after a successful build at the end of this
                    // block. The error paths that go through TabSwitchWithTidyUp also reset it.
                    this.Cursor = Cursors.WaitCursor;
                    try
                    {
                        StumpAndSocketBuild();
                        // Adjustment handles are set up only when the THMode machine setting is
                        // false.
                        if (!GetMachineSettingBoolean("THMode", false)) SetUpAdjustmentHandles();
                        LongitudinalViewOn = false; // jump back to lateral and force handles etc to draw
                    }
                    catch (GeoModellerLinerException linerExc)
                    {
                        // Only this exact message is rethrown as an OBException with translation
                        // 10009, and the tab is not switched. Any other liner error shows
                        // translation 10012, tidies up, moves to the Specification tab and returns
                        // false.
                        if (linerExc.Message == "Normal Offset Not Allowed Under WIN64")
                        {
                            throw new OBException(GetTranslation(10009), "", linerExc.Message, linerExc);
                        }
                        else
                        {
                            MessageBox.Show(GetTranslation(10012));
                            TabSwitchWithTidyUp("Specification");
                            return false;
                        }
                    }
                    catch (GeoModellerException gmExc)
                    {
                        // 70 is GMError.eUnableToReach, which happens a lot if the stump has become dislodged from
                        // the mask, so we give a nicer message that applies specifically and directly to fixing the error
                        if (Convert.ToInt32(gmExc.Message) == Convert.ToInt32(CPlusPlusTypes.GMError.eUnableToReach))
                        {
                            // The unable-to-reach code is rethrown with a dedicated message and no
                            // tab switch, so the user stays here to correct the problem. The
                            // exception message holds the numeric error code, which is compared as
                            // an integer. Any other code tidies up, moves to the photo tab and
                            // throws with translation 10010 as detail.
                            throw new OBException(GetTranslation(10002), "", gmExc.Message, gmExc);
                        }
                        else
                        {
                            TabSwitchWithTidyUp("TTFotoEditor");
                            throw new OBException(GetTranslation(10009), GetTranslation(10010), gmExc.Message, gmExc);
                        }
                    }
                    catch (OBException obExc)
                    {
                        // An OBException raised during the build passes through unchanged. This
                        // keeps its own text instead of letting the general handler below wrap it
                        // and switch tabs.
                        throw obExc;
                    }
                    catch (Exception exc)
                    {
                        // Any other failure tidies up, moves to the photo tab and is wrapped with
                        // its original message and the inner exception.
                        TabSwitchWithTidyUp("TTFotoEditor");
                        throw new OBException(GetTranslation(10009), GetTranslation(10010), exc.Message, exc);
                    }
                    this.Cursor = Cursors.Default;
                }
            }
            // The result comes from base and does not reflect whether a rebuild happened.
            return result;
        }
        /// <summary>
        /// The screenshot of GM is taken only when thumbnails are enabled and
        /// geomodellerThumbnailAvailable is true. Otherwise Thumbnail is set to null, which
        /// GenerateThumbnail takes as the signal to fall back.
        /// </summary>
        private void GenerateSocketThumbnail()
        {
            if (GenerateThumbnailImages && geomodellerThumbnailAvailable)
            {
                Thumbnail = GraphicUtilitiesAdvanced.TakeControlScreenshot(GM);
            }
            else Thumbnail = null;
        }
        /// <summary>
        /// When GenerateThumbnailImages is false, neither the socket screenshot nor the base
        /// thumbnail is produced and Thumbnail is left as it was. When the socket screenshot yields
        /// null, the base implementation makes the thumbnail instead.
        /// </summary>
        protected override void GenerateThumbnail()
        {

            if (GenerateThumbnailImages)
            {
                GenerateSocketThumbnail();
                if (Thumbnail == null)
                {
                    base.GenerateThumbnail();
                }
            }
        }

        public override bool Initialise()
        {
            bool result = base.Initialise();
           // Loads the user's never-show-again choice for the reductions warning after base
           // initialisation. PrepareForClose saves it back under the same key, so the choice
           // carries over between sessions.
           dmReductionsWarning.NeverShowAgain = AppSettings.GetUserSettingBool("ReductionWarningNeverShow", false);
            return result;
        }

        public override bool PrepareForClose()
        {
            // Saves the reductions warning preference before the base close logic runs.
            AppSettings.SetUserSetting("ReductionWarningNeverShow", dmReductionsWarning.NeverShowAgain);
            return base.PrepareForClose();
        }

        public override bool ControlValuesToJobData()
        {
            // After a failed build, this returns true without writing anything and without calling
            // base, so a broken build does not overwrite the stored job values.
            if (!jobFailedToBuild)
            {
                if (RequiredJobDataAvailableWhenArrivedAtTab)
                {
                    // The current OVActive name is saved and then restored at the end, so the
                    // overlay that was active before the write is active again afterwards.
                    // OVActive is set before each OVWriteString call, so each archived overlay is
                    // written into its data string and then stored in the job.
                    string oldOverlay = GM.OVActive;

                    GM.OVActive = "ArchivedCoronal";
                    GM.OVWriteString(ref data.anteriorOverlay);
                    SetJobValue("AnteriorOverlay", data.anteriorOverlay);

                    GM.OVActive = "ArchivedSagittal";
                    GM.OVWriteString(ref data.lateralOverlay);
                    SetJobValue("LateralOverlay", data.lateralOverlay);

                    GM.OVActive = oldOverlay;

                    // Neutral values are deleted instead of stored: 0 for the adjustments and
                    // Constants.OBNOVALUEINT for ProximalMLRequired. On the next load, GetJobValue
                    // returns the same neutral default. For example, an adjustment left at 0
                    // deletes the key, reloads as 0, and does not mark the mask dirty.
                    if (data.proximalReductionPercentageAdjustment != 0) SetJobValue("ProximalReductionPercentageAdjustment", data.proximalReductionPercentageAdjustment);
                    else MyDataBlob.DeleteJobValue("ProximalReductionPercentageAdjustment");

                    if (data.distalReductionPercentageAdjustment != 0) SetJobValue("DistalReductionPercentageAdjustment", data.distalReductionPercentageAdjustment);
                    else MyDataBlob.DeleteJobValue("DistalReductionPercentageAdjustment");

                    if (data.distalLengthStretchAdjustment != 0) SetJobValue("DistalLengthStretchAdjustment", data.distalLengthStretchAdjustment);
                    else MyDataBlob.DeleteJobValue("DistalLengthStretchAdjustment");
                    if (data.proximalMLRequired != Constants.OBNOVALUEINT) SetJobValue("ProximalMLRequired", data.proximalMLRequired);
                    else MyDataBlob.DeleteJobValue("ProximalMLRequired");
                    if (data.linerDistalPlateAngle != 0) SetJobValue("LinerDistalPlateAngle", data.linerDistalPlateAngle);
                    else MyDataBlob.DeleteJobValue("LinerDistalPlateAngle");
                    if (data.linerDistalPlateOffsetX != 0) SetJobValue("LinerDistalPlateOffsetX", data.linerDistalPlateOffsetX);
                    else MyDataBlob.DeleteJobValue("LinerDistalPlateOffsetX");
                    if (data.linerDistalPlateOffsetY != 0) SetJobValue("LinerDistalPlateOffsetY", data.linerDistalPlateOffsetY);
                    else MyDataBlob.DeleteJobValue("LinerDistalPlateOffsetY");

                    // Records which style the reduction defaults belong to.
                    // LoadSocketBuildParameters reuses the stored defaults only while the style
                    // still matches.
                    SetJobValue("ReductionsAppliedForSocketStyle", data.socketStyle);
                    SetJobValue("DefaultProximalReductionPercentage", data.proximalReductionPercentageDefault);
                    SetJobValue("DefaultDistalReductionPercentage", data.distalReductionPercentageDefault);

                    // Geometry calculated values
                    SetStateValue("StumpCalculatedMPTtoDE", data.EasySelectStumpCalculatedMPTtoDE, MELTAZA.ELNOREN.Data.Category.Linked);
                    SetStateValue("StumpCalculatedDistalCirc", data.EasySelectStumpCalculatedDistalCirc, MELTAZA.ELNOREN.Data.Category.Linked);
                    SetStateValue("StumpCalculatedMTPCirc", data.EasySelectStumpCalculatedMPTCirc, MELTAZA.ELNOREN.Data.Category.Linked);
                    // Stump values are copied straight from data. The socket value is the default
                    // plus the stretch adjustment, so a default of 120 with an adjustment of 5
                    // gives 125. All four are stored with Category.Linked.
                    SetStateValue("SocketCalculatedMPTtoDE", data.MPTtoTDEDefault + data.distalLengthStretchAdjustment, MELTAZA.ELNOREN.Data.Category.Linked);
                }
                // The base write happens only on the non-failed path.
                return base.ControlValuesToJobData();

            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns a 4 by 1 array. Row 0 holds the server, row 1 the database name, row 2 the
        /// release version and row 3 the release date, formatted as a short date in the current
        /// culture. Machine settings take priority, and the passed-in server and credentials are
        /// used only as fallbacks. Filling rows 2 and 3 creates an OSEngine and queries it.
        /// </summary>
        public static string[,] GetDBInfo(string dsServer, string dsUsername, string dsPassword)
        {
            var osInfo = new string[4, 1];
            var myAppSettings = new ApplicationSettings(System.Reflection.Assembly.GetExecutingAssembly().GetName());
            osInfo[0, 0] = myAppSettings.GetMachineSetting("OSServer", dsServer);
            osInfo[1, 0] = myAppSettings.GetMachineSetting("OSDBName", "LLProstheticsConfig");
            string osUserName = myAppSettings.GetMachineSetting("OSDBUserName", dsUsername);
            string osPassword = myAppSettings.GetMachineSetting("OSDBUserPassword", dsPassword);
            var os = new OSEngine(osInfo[0, 0], osInfo[1, 0], osUserName, osPassword);
            osInfo[2, 0] = os.GetDBReleaseVersion();
            osInfo[3, 0] = os.GetDBReleaseDate().ToShortDateString();
            return osInfo;
        }

        public override PrintableReportDetails[] GetPrintableReportDetails()
        {
            PrintableReportDetails[] result;
            PrintableReportDetails report1 = null, report2 = null;
            int resultCount = 0;

            // The socket view report is offered only when GM.Active is not empty.
            if (GM.Active != "")
            {
                result = new PrintableReportDetails[1];
                report1 = new PrintableReportDetails(this, "SocketView", MyDisplayName);
                report1.SelectionDisplayOrder = 10000;
                resultCount++;
                
            }
            // The routing card report is offered only in production builds.
            if (productionVersion)
            {
                result = new PrintableReportDetails[2];
                report2 = new PrintableReportDetails(this, "Manufacturing", "Routing Card");

                report2.SelectionDisplayOrder = 10001;
                resultCount++;
                result[1] = report2;
                
            }
            if (resultCount == 0) return null;

            // The final array is sized by the count, with report2 placed last and report1 just
            // before it. With both reports this gives [report1, report2]. With only the production
            // report it gives [report2], and with neither the method returns null.
            result = new PrintableReportDetails[resultCount];
            if (report2 != null)
            {
                result[resultCount - 1] = report2;
                resultCount--;
            }
            if (report1 != null)
            {
                result[resultCount - 1] = report1;
            }

            return result;
        }

        public override bool PreparePrintableReport(PrintableReportDetails reportDetails)
        {
            base.PreparePrintableReport(reportDetails);
            // For the socket view, a modal presenter opens on the active model with translated
            // captions and the machine's hardware acceleration setting. The screenshot and socket
            // style are stored as print values only when the dialog returns OK, and false is
            // returned otherwise. The routing card needs no preparation here and returns true. Any
            // other report ID returns false.
            if (reportDetails.ReportID == "SocketView" && GM.Active != "")
            {
                var presenter = new GeoModellerPresenter();
                presenter.GeoModelPointer = GM.GetActiveModelPtr();
                presenter.TitleBarText = GetTranslation(80001);
                presenter.ScreenshotButtonText = GetTranslation(80002);
                presenter.CancelButtonText = GetTranslation(10005);
                presenter.HardwareAcceleration = this.GetMachineSettingBoolean("GLHardwareAcceleration", true);
                presenter.Initialise();
                presenter.ShowDialog();
                presenter.Dispose();

                if (presenter.DialogResult == DialogResult.OK)
                {
                    MyDataBlob.SetPrintValue("ImageData", presenter.Screenshot);
                    MyDataBlob.SetPrintValue("SocketStyle", data.socketStyle);
                    return true;
                }
                return false;
            }
            else if (reportDetails.ReportID == "Manufacturing")
            {
                return true;
            }
            return false;
        }
        #endregion

        public override System.Collections.ArrayList HistoricalPropertiesRequired()
        {
            // The five socket properties are added only when MyDataBlob exists. If the base list
            // was null, a new one is created first. When MyDataBlob is null, the base result is
            // returned unchanged, possibly null.
            System.Collections.ArrayList result = base.HistoricalPropertiesRequired();

            if(MyDataBlob != null)
            {
                if (result == null) result = new System.Collections.ArrayList();
                result.Add(new PropertyDescriptor("SocketDesignEnabled"));
                result.Add(new PropertyDescriptor("SocketStyle"));
                result.Add(new PropertyDescriptor("AmputationSide"));
                result.Add(new PropertyDescriptor("AnteriorOverlay"));
                result.Add(new PropertyDescriptor("LateralOverlay"));
            }
            return result;
        }

        /// <summary>
        /// Loads the style's settings. Fields are updated only when the query returns exactly one
        /// row; otherwise data keeps its previous values and the highlight stays false.
        /// </summary>
        void LoadSocketBuildParameters()
        {
            bool highlightReductionDefaults = false;
            var columnList = new PropertyValueCollection();
            columnList.Add("ReferenceFile");
            columnList.Add("AllowsMedialFlarePatch");
            columnList.Add("AllowsMedialFemoralCondylePatch");
            columnList.Add("AllowsPTSSuspension");
            columnList.Add("AllowsPoplitealPatch");
            columnList.Add("DefaultStretch");
            columnList.Add("DefaultProximalReductionPercentage");
            columnList.Add("DefaultDistalReductionPercentage");
            columnList.Add("highlightReductionDefaults");

            var results = osHandler.Engine.performQuery("Lower Limb Prosthesis", "Socket Style", data.socketStyle, columnList);
            if (results.ResultCount == 1)
            {
                var result = results[0];
                data.referenceFile = result["ReferenceFile"].getFirstValueOrDefault("").ToString();
                data.usingMedialFlarePatch = (bool)result["AllowsMedialFlarePatch"].getFirstValueOrDefault(false);
                data.usingMedialFemoralCondylePatch = (bool)result["AllowsMedialFemoralCondylePatch"].getFirstValueOrDefault(false);
                data.usingPTSSuspension = (bool)result["AllowsPTSSuspension"].getFirstValueOrDefault(false);
                data.usingPoplitealPatch = (bool)result["AllowsPoplitealPatch"].getFirstValueOrDefault(false);
                // Values are read as doubles and rounded with Convert.ToInt32 to the nearest even
                // integer, so 18.5 becomes 18. A missing stretch value defaults to 18.
                data.distalLengthStretchDefault = Convert.ToInt32((double)result["DefaultStretch"].getFirstValueOrDefault(18.0));
                data.proximalReductionPercentageDefault = Convert.ToInt32((double)result["DefaultProximalReductionPercentage"].getFirstValueOrDefault(0.0));
                data.distalReductionPercentageDefault = Convert.ToInt32((double)result["DefaultDistalReductionPercentage"].getFirstValueOrDefault(0.0));
                highlightReductionDefaults = (bool)result["highlightReductionDefaults"].getFirstValueOrDefault(false);
            }

            // If we've come back from the manufacturing stage, then defaults will already have been applied
            // Reapplying them will overwrite what was originally applied
            // We need to use the ones that were originally applied.
            // And for that to work properly we also need to check that the style is the one it was originally applied to
            // Because otherwise adjusting style creates a mess.
            // And obviously we don't want to check reduction defaults till after we've checked the style.
            {
                string defaultsAppliedForStyle = (string)GetJobValue("ReductionsAppliedForSocketStyle", "");
                // For example, if the defaults were stored for style "A" and the style is still
                // "A", the stored defaults replace the engine's values. If the style has changed
                // to "B", the engine's values stand, and ControlValuesToJobData later records "B".
                if (defaultsAppliedForStyle == data.socketStyle)
                {
                    data.proximalReductionPercentageDefault = Convert.ToInt32(GetJobValue("DefaultProximalReductionPercentage", data.proximalReductionPercentageDefault));
                    data.distalReductionPercentageDefault = Convert.ToInt32(GetJobValue("DefaultDistalReductionPercentage", data.distalReductionPercentageDefault));
                }
            }

            // Called after the defaults are settled, and with false whenever no single style row
            // was found.
            HighlightReductionDefaultsMessage(highlightReductionDefaults);
        }

        private void HighlightReductionDefaultsMessage(bool showMessage)
        {
            // ShowIfPossible is used for showing, while hiding sets Visible directly.
            if (showMessage) dmReductionsWarning.ShowIfPossible();
            else dmReductionsWarning.Visible = false;
        }

        /// <summary>
        /// The liner's article code is cached in linerUsedForDimensions, and the values are marked
        /// dirty only when the code changes. A change to an empty code still resets the liner
        /// through data.InitialiseLiner but skips the query, which leaves the liner fields at their
        /// initial values.
        /// </summary>
        void LoadLiner(ref bool valuesDirty)
        {

            this.Cursor = Cursors.WaitCursor;
            valuesDirty = false;

            string linerArticleCode = (string)MyDataBlob.GetJobValue("InnerLiner", "", "Component Selection", "Components");
            if (linerArticleCode != linerUsedForDimensions)
            {
                linerUsedForDimensions = linerArticleCode;
                valuesDirty = true;
                data.InitialiseLiner();
                if (linerArticleCode != "")
                {
                    var columnList = new PropertyValueCollection(); // column names to return
                    columnList.Add("isIndividual");
                    columnList.Add("LinerDistalCushion");
                    columnList.Add("LinerCompressionDimensionRatio");
                    columnList.Add("LinerWallThicknessTop");
                    columnList.Add("LinerHeightOfTopThickness");
                    columnList.Add("LinerWallThicknessBottom");
                    columnList.Add("LinerHeightOfBottomThickness");
                    columnList.Add("LinerHeightOfMiddleThickness");
                    columnList.Add("Thickness");
                    columnList.Add("LinerDistalType");
                    columnList.Add("LinerD1");
                    columnList.Add("LinerH1");
                    columnList.Add("LinerD2");
                    columnList.Add("material");
                    columnList.Add("ReferenceFile");
                    columnList.Add("ReductionRelativeToStump");
                    columnList.Add("DistalAttachment");

                    var arts = osHandler.Engine.performQuery("Lower Limb Prosthesis", "Inner Liners", linerArticleCode, columnList);
                    if (arts.ResultCount == 1)
                    {
                        // The article values are read from osHandler.Engine.queriedArticles[0],
                        // not from the returned result collection.
                        var art = (PropertyValueCollection)osHandler.Engine.queriedArticles[0];
                        data.usingInnerLiner = true;
                        data.usingIndividualLiner = (bool)art["isIndividual"].getFirstValueOrDefault(false);
                        data.linerDistalCushion = (Double)art["LinerDistalCushion"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        if ((bool)art["DistalAttachment"].getFirstValueOrDefault(false))
                        {
                            // When the article has a distal attachment, 3 is added to the distal
                            // cushion read above.
                            data.linerDistalCushion += 3;
                        }
                        data.linerCompressionDimensionRatio = (Double)art["LinerCompressionDimensionRatio"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        data.linerDistalType = (string)art["LinerDistalType"].getFirstValueOrDefault("");
                        // An individual liner takes a single "Thickness" value for both top and
                        // bottom and reads its material and manufacturing values. The height
                        // fields are not read and keep their initialised values. A standard liner
                        // reads separate top and bottom thicknesses and three heights.
                        if(data.usingIndividualLiner)
                        {
                            data.linerMaterial = (string)art["material"].getFirstValueOrDefault("");
                            data.linerManufactureReferenceFile = (string)art["ReferenceFile"].getFirstValueOrDefault("");
                            data.linerManufactureReductionRelativeToStump = (Double)art["ReductionRelativeToStump"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                            data.linerWallThicknessTop = Convert.ToDouble(art["Thickness"].getFirstValueOrDefault(Constants.OBNOVALUEINT));
                            data.linerWallThicknessBottom = data.linerWallThicknessTop;
                            // Manufacturing values are loaded only in production builds. The
                            // material comparison ignores case. TEC takes its collar values from
                            // machine settings, other materials use fixed values of 45 and 0.2,
                            // and only TEC reads the four extra collar settings.
                            if (this.productionVersion)
                            {
                                if(data.linerMaterial.ToUpper() == "TEC")
                                {
                                    data.linerManufactureCollarHeight = appSettingsManufacture.getMachineSettingDouble("TECIndividualLiner_CollarHeight", Constants.OBNOVALUEDOUBLE);
                                    data.linerManufactureGapBetweenModelsAtProximalCollar = appSettingsManufacture.getMachineSettingDouble("TECIndividualLiner_GapBetweenModelsAtProximalCollar", Constants.OBNOVALUEDOUBLE);
                                }
                                else
                                {
                                    data.linerManufactureCollarHeight = 45;
                                    data.linerManufactureGapBetweenModelsAtProximalCollar = 0.2;
                                }
                                if(data.linerMaterial.ToUpper() == "TEC")
                                {
                                    data.linerManufactureTEC_CollarRadialThickness = appSettingsManufacture.getMachineSettingDouble("TECIndividualLiner_CollarRadialThickness", Constants.OBNOVALUEDOUBLE);
                                    data.linerManufactureTEC_CollarBigModelBevelHeight = appSettingsManufacture.getMachineSettingDouble("TECIndividualLiner_CollarBigModelBevelHeight", Constants.OBNOVALUEDOUBLE);
                                    data.linerManufactureTEC_CollarSmallModelRadialAddOn = appSettingsManufacture.getMachineSettingDouble("TECIndividualLiner_CollarSmallModelRadialAddOn", Constants.OBNOVALUEDOUBLE);
                                    data.linerManufactureTEC_CollarSmallModelVerticalAddOn = appSettingsManufacture.getMachineSettingDouble("TECIndividualLiner_CollarSmallModelVerticalAddOn", Constants.OBNOVALUEDOUBLE);
                                }
                            }
                        }
                        else
                        {
                            data.linerWallThicknessTop = (Double)art["LinerWallThicknessTop"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                            data.linerWallThicknessBottom = (Double)art["LinerWallThicknessBottom"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                            data.linerHeightOfTopThickness = (Double)art["LinerHeightOfTopThickness"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                            data.linerHeightOfMiddleThickness = (Double)art["LinerHeightOfMiddleThickness"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                            data.linerHeightOfBottomThickness = (Double)art["LinerHeightOfBottomThickness"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        }

                        // The d1, h1 and d2 values are read only for the "FIXEDPLATEWITHCONE"
                        // distal type, compared without regard to case. Other types keep the
                        // values set by InitialiseLiner.
                        if (data.linerDistalType.ToUpper() == "FIXEDPLATEWITHCONE")
                        {
                            data.linerd1 = (Double)art["LinerD1"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                            data.linerh1 = (Double)art["LinerH1"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                            data.linerd2 = (Double)art["LinerD2"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        }
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Follows the same pattern as LoadLiner, with the sock code cached in
        /// sockUsedForDimensions. The Socks table is queried with the same Liner column names, and
        /// the results are stored in the sock fields.
        /// </summary>
        void LoadSock(ref bool valuesDirty)
        {
            this.Cursor = Cursors.WaitCursor;
            string sockArticleCode = (string)MyDataBlob.GetJobValue("Sock", "", "Component Selection", "Components");

            valuesDirty = false;
            if (sockArticleCode != sockUsedForDimensions)
            {
                sockUsedForDimensions = sockArticleCode;
                valuesDirty = true;
                data.InitialiseSock();
                if (sockArticleCode != "")
                {
                    var columnList = new PropertyValueCollection(); // column names to return
                    columnList.Add("LinerCompressionDimensionRatio");
                    columnList.Add("LinerWallThicknessTop");
                    columnList.Add("LinerHeightOfTopThickness");
                    columnList.Add("LinerWallThicknessBottom");
                    columnList.Add("LinerHeightOfBottomThickness");
                    columnList.Add("LinerDistalCushion");

                    var arts = osHandler.Engine.performQuery("Lower Limb Prosthesis", "Socks", sockArticleCode, columnList);
                    if (arts.ResultCount == 1)
                    {
                        var art = arts[0];
                        data.usingSock = true;
                        data.sockCompressionDimensionRatio = (Double)art["LinerCompressionDimensionRatio"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        data.sockWallThicknessTop = (Double)art["LinerWallThicknessTop"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        data.sockHeightOfTopThickness = (Double)art["LinerHeightOfTopThickness"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        data.sockWallThicknessBottom = (Double)art["LinerWallThicknessBottom"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        data.sockHeightOfBottomThickness = (Double)art["LinerHeightOfBottomThickness"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        data.sockDistalCushion = (Double)art["LinerDistalCushion"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Follows the same pattern, with the code read from the "distalCup" job value and cached
        /// in distalCupUsedForDimensions. An empty code resets the cup without a query. A lookup
        /// that returns more or fewer than one row leaves the initialised values in place.
        /// </summary>
        void LoadDistalCup(ref bool valuesDirty)
        {
            this.Cursor = Cursors.WaitCursor;
            string distalCupArticleCode = (string)MyDataBlob.GetJobValue("distalCup", "", "Component Selection", "Components");

            valuesDirty = false;
            if (distalCupArticleCode != distalCupUsedForDimensions)
            {
                distalCupUsedForDimensions = distalCupArticleCode;
                valuesDirty = true;
                data.InitialiseDistalCup();
                if (distalCupArticleCode != "")
                {
                    var columnList = new PropertyValueCollection(); // column names to return
                    columnList.Add("DistalCupCompressedDimensionRatio");
                    columnList.Add("DistalCupWallThicknessTop");
                    columnList.Add("DistalCupHeightOfTopThickness");
                    columnList.Add("DistalCupWallThicknessBottom");
                    columnList.Add("DistalCupHeightOfBottomThickness");
                    columnList.Add("DistalCupDistalCushion");

                    var arts = osHandler.Engine.performQuery("Lower Limb Prosthesis", "Distal Cups", distalCupArticleCode, columnList);
                    if (arts.ResultCount == 1)
                    {
                        var art = arts[0];
                        data.usingDistalCup = true;
                        data.distalCupCompressionDimensionRatio = (Double)art["DistalCupCompressedDimensionRatio"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        data.distalCupWallThicknessTop = (Double)art["DistalCupWallThicknessTop"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        data.distalCupHeightOfTopThickness = (Double)art["DistalCupHeightOfTopThickness"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        data.distalCupWallThicknessBottom = (Double)art["DistalCupWallThicknessBottom"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        data.distalCupHeightOfBottomThickness = (Double)art["DistalCupHeightOfBottomThickness"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                        data.distalCupDistalCushion = (Double)art["DistalCupDistalCushion"].getFirstValueOrDefault(Constants.OBNOVALUEDOUBLE);
                    }
                }
            }
            this.Cursor = Cursors.Default;
        }
    }
}
