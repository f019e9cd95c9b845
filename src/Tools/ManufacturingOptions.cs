/*
 * A modal dialog that copies machine settings from an ApplicationSettings object into its
 * controls, lets the user edit them, and writes them back only when every numeric entry parses.
 * Assigning ApplicationSettings fills the controls. ShowBigCarvingSettings must be set before that
 * assignment, because the setter reads usingBigCarving to decide whether to load the big carving
 * model fields. SetText supplies the display strings. Its RawAxialRange case reads appSettings, so
 * it must run after ApplicationSettings is assigned. Choosing a machine in the combo box refreshes
 * the raw axial range box and its axis label. OK validates the fields, saves them and closes;
 * Cancel closes without saving.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using MELTAZA.CI;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// Dialog for editing the manufacturing machine settings.
	/// </summary>
	public class ManufacturingOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelMachineType;
		private System.Windows.Forms.GroupBox groupBoxFeedRates;
		private System.Windows.Forms.GroupBox groupBoxTurnRates;
		private System.Windows.Forms.GroupBox groupBoxStandardCarvingModel;
		private System.Windows.Forms.GroupBox groupBoxBigCarvingModel;
		private System.Windows.Forms.Label labelFineFeed;
		private System.Windows.Forms.Label labelStandardFeed;
		private System.Windows.Forms.Label labelCoarseFeed;
		private System.Windows.Forms.Label labelFineTurn;
		private System.Windows.Forms.Label labelStandardTurn;
		private System.Windows.Forms.Label labelCoarseTurn;
		private System.Windows.Forms.TextBox textBoxFineFeed;
		private System.Windows.Forms.Label labelDistanceFromTable;
		private System.Windows.Forms.Label labelCheckRingHeight;
		private System.Windows.Forms.Label labelCheckRingAP;
		private System.Windows.Forms.Label labelCheckRingML;
		private System.Windows.Forms.Label labelCheckRingFeed;
		private System.Windows.Forms.Label labelBigDistanceFromTable;
		private System.Windows.Forms.Label labelBigCheckRingHeight;
		private System.Windows.Forms.Label labelBigCheckRingAP;
		private System.Windows.Forms.Label labelBigCheckRingML;
		private System.Windows.Forms.Label labelBigCheckRingFeed;
		private System.Windows.Forms.TextBox textBoxDistanceFromTable;
		private System.Windows.Forms.TextBox textBoxCheckRingHeight;
		private System.Windows.Forms.TextBox textBoxCheckRingAP;
		private System.Windows.Forms.TextBox textBoxCheckRingML;
		private System.Windows.Forms.TextBox textBoxCheckRingFeed;
		private System.Windows.Forms.TextBox textBoxBigDistanceFromTable;
		private System.Windows.Forms.TextBox textBoxBigCheckRingHeight;
		private System.Windows.Forms.TextBox textBoxBigCheckRingAP;
		private System.Windows.Forms.TextBox textBoxBigCheckRingML;
		private System.Windows.Forms.TextBox textBoxBigCheckRingFeed;
		private System.Windows.Forms.CheckBox checkBoxInterferenceChecking;
		private System.Windows.Forms.Label labelMachineRange;
		private System.Windows.Forms.Label labelToolDiameter;
		private System.Windows.Forms.TextBox textBoxMachineRange;
		private System.Windows.Forms.TextBox textBoxToolDiameter;
		private System.Windows.Forms.ComboBox comboBoxMachineType;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.TextBox textBoxStandardFeed;
		private System.Windows.Forms.TextBox textBoxCoarseFeed;
		private System.Windows.Forms.TextBox textBoxFineTurn;
		private System.Windows.Forms.TextBox textBoxStandardTurn;
		private System.Windows.Forms.Label labelToolpathDirectory;
		private System.Windows.Forms.Button buttonToolpathDirectory;
		private System.Windows.Forms.TextBox textBoxToolpathDirectory;

		/// <summary>
		/// The Face Off feed controls belong to the feed rates group but are laid out below the
		/// coarse row.
		/// </summary>
		private System.Windows.Forms.Label labelFaceOffFeed;
		private System.Windows.Forms.TextBox textBoxFaceOffFeed;
		private System.Windows.Forms.TextBox textBoxCoarseTurn;
		
		/// <summary>
		/// The settings store that is read when ApplicationSettings is assigned and written by
		/// buttonOK_Click; every read and write in the dialog goes through it.
		/// </summary>
		private ApplicationSettings appSettings;
		/// <summary>
		/// Decides whether the big carving model fields are loaded, validated and saved; kept in
		/// step with the big group box's visibility by ShowBigCarvingSettings.
		/// </summary>
		private bool usingBigCarving;

		/// <summary>
		/// Message text shown by buttonOK_Click when any entry fails to parse; it stays empty
		/// unless SetText supplies it.
		/// </summary>
		private string ErrorMessageInvalidEntryOrEntries = "";
		/// <summary>
		/// Template for the machine range label, in which "%Axis%" is replaced by the machine's
		/// axis letter; kept so that later machine changes can rebuild the label.
		/// </summary>
		private string RawAxialRangeText = "";
		private System.ComponentModel.Container components;

		/// <summary>
		/// These names serve both as the combo box items and as the switch keys that map combo text
		/// to MachineType and to the per-machine axial range setting. Changing one changes both the
		/// displayed text and what matches.
		/// </summary>
		private const string MachineNameABT = "ABT";
		private const string MachineNameB1700 = "Bornemann B1700";
		private const string MachineNameBMC5 = "Maximart BMC5";
		private const string MachineNameTRM = "Fadal TRM";

		public ManufacturingOptions()
		{
			InitializeComponent();
		}

		public ApplicationSettings ApplicationSettings
		{
			get	{ return appSettings; }
			set	
			{ 
				appSettings = value;

				// The toolpath directory is read as a plain string, without numeric conversion.
				textBoxToolpathDirectory.Text = appSettings.GetMachineSetting("File_toolpathPath");

				// Fill machine types combo box with machine items
				comboBoxMachineType.Items.Add(MachineNameABT);
				comboBoxMachineType.Items.Add(MachineNameB1700);
				comboBoxMachineType.Items.Add(MachineNameBMC5);
				comboBoxMachineType.Items.Add(MachineNameTRM);

				// Show settings for current machine type
				MachineType machineType = (MachineType)appSettings.getMachineSettingInt("Carver_machineType", Constants.OBNOVALUEINT);
				// A stored type outside the four known cases leaves the combo text empty.
				// SetAxialRangeTextForMachine then matches nothing, and the range box stays blank.
				switch (machineType)
				{
					case MachineType.ABT:
						comboBoxMachineType.Text = MachineNameABT;
						break;
					case MachineType.B1700:
						comboBoxMachineType.Text = MachineNameB1700;
						break;
					case MachineType.BMC5:
						comboBoxMachineType.Text = MachineNameBMC5;
						break;
					case MachineType.TRM:
						comboBoxMachineType.Text = MachineNameTRM;
						break;
				}

				// Make sure to dynamically show the proper raw axial range
				SetAxialRangeTextForMachine();

				checkBoxInterferenceChecking.Checked = appSettings.getMachineSettingBoolean("Carver_interferenceCheck", true);
				// The store keeps a radius but the dialog shows a diameter: a stored radius of 3
				// is shown as "6", and buttonOK_Click halves it back to 3.
				textBoxToolDiameter.Text = (2*appSettings.getMachineSettingDouble("Carver_toolRadiusInMM", Constants.OBNOVALUEDOUBLE)).ToString();

				textBoxFineFeed.Text = appSettings.getMachineSettingDouble("Carver_fineFeedInMM", Constants.OBNOVALUEDOUBLE).ToString();
				textBoxStandardFeed.Text = appSettings.getMachineSettingDouble("Carver_standardFeedInMM", Constants.OBNOVALUEDOUBLE).ToString();
				textBoxCoarseFeed.Text = appSettings.getMachineSettingDouble("Carver_coarseFeedInMM", Constants.OBNOVALUEDOUBLE).ToString();
				textBoxFaceOffFeed.Text = appSettings.getMachineSettingDouble("Carver_faceOffFeedInMM", Constants.OBNOVALUEDOUBLE).ToString();
				textBoxFineTurn.Text = appSettings.getMachineSettingDouble("Carver_fineTurnInDegrees", Constants.OBNOVALUEDOUBLE).ToString();
				textBoxStandardTurn.Text = appSettings.getMachineSettingDouble("Carver_standardTurnInDegrees", Constants.OBNOVALUEDOUBLE).ToString();
				textBoxCoarseTurn.Text = appSettings.getMachineSettingDouble("Carver_coarseTurnInDegrees", Constants.OBNOVALUEDOUBLE).ToString();

				textBoxDistanceFromTable.Text = appSettings.getMachineSettingDouble("CarvingModel_distanceFromTable", Constants.OBNOVALUEDOUBLE).ToString();
				textBoxCheckRingAP.Text = appSettings.getMachineSettingDouble("CarvingModel_checkRingAP", Constants.OBNOVALUEDOUBLE).ToString();
				textBoxCheckRingML.Text = appSettings.getMachineSettingDouble("CarvingModel_checkRingML", Constants.OBNOVALUEDOUBLE).ToString();
				textBoxCheckRingHeight.Text = appSettings.getMachineSettingDouble("CarvingModel_checkRingHeight", Constants.OBNOVALUEDOUBLE).ToString();
				textBoxCheckRingFeed.Text = appSettings.getMachineSettingDouble("CarvingModel_checkRingFeed", Constants.OBNOVALUEDOUBLE).ToString();

				// The big model boxes are filled only if ShowBigCarvingSettings was already true
				// when this setter ran. Otherwise they stay empty and are neither validated nor
				// saved.
				if (usingBigCarving)
				{
					textBoxBigDistanceFromTable.Text = appSettings.getMachineSettingDouble("BigCarvingModel_distanceFromTable", Constants.OBNOVALUEDOUBLE).ToString();
					textBoxBigCheckRingAP.Text = appSettings.getMachineSettingDouble("BigCarvingModel_checkRingAP", Constants.OBNOVALUEDOUBLE).ToString();
					textBoxBigCheckRingML.Text = appSettings.getMachineSettingDouble("BigCarvingModel_checkRingML", Constants.OBNOVALUEDOUBLE).ToString();
					textBoxBigCheckRingHeight.Text = appSettings.getMachineSettingDouble("BigCarvingModel_checkRingHeight", Constants.OBNOVALUEDOUBLE).ToString();
					textBoxBigCheckRingFeed.Text = appSettings.getMachineSettingDouble("BigCarvingModel_checkRingFeed", Constants.OBNOVALUEDOUBLE).ToString();
				}
			}
		}

		/// <summary>
		/// Shows or hides the big carving model group and sets whether its fields take part in
		/// loading, validation and saving.
		/// </summary>
		public bool ShowBigCarvingSettings
		{
			get	{ return usingBigCarving; }
			set	
			{ 
				usingBigCarving = value;
				groupBoxBigCarvingModel.Visible = value; 
			}
		}

		/// <summary>
		/// Routes each localized string to its control. Cases that share a word, such as Fine for
		/// both feed and turn, set both labels. Option values without a case are ignored.
		/// </summary>
		public void SetText(ManufacturingOptionsText option, string text)
		{
			switch(option)
			{
				case ManufacturingOptionsText.Caption:
					this.Text = text;
					break;
				case ManufacturingOptionsText.OK:
					buttonOK.Text = text;
					break;
				case ManufacturingOptionsText.Cancel:
					buttonCancel.Text = text;
					break;
				case ManufacturingOptionsText.ToolpathDirectory:
					labelToolpathDirectory.Text = text;
					break;
				case ManufacturingOptionsText.ToolDiameter:
					labelToolDiameter.Text = text;
					break;
				case ManufacturingOptionsText.RawAxialRange:
					// Only the template is stored here; the visible label is derived from it below
					// and again whenever the machine changes.
					RawAxialRangeText = text;

					// Update the control to contain the axis specified in the raw text
					MachineType machineType = (MachineType)appSettings.getMachineSettingInt("Carver_machineType", Constants.OBNOVALUEINT);

					switch (machineType)
					{
						case MachineType.ABT:
							// With a template such as "%Axis% range", ABT and B1700 give "Z
							// range", while BMC5 and TRM below give "X range".
							labelMachineRange.Text = GetAxialRangeLabel("Z");
							break;
						case MachineType.B1700:
							labelMachineRange.Text = GetAxialRangeLabel("Z");
							break;
						case MachineType.BMC5:
							labelMachineRange.Text = GetAxialRangeLabel("X");
							break;
						case MachineType.TRM:
							labelMachineRange.Text = GetAxialRangeLabel("X");
							break;
					}
					break;
				case ManufacturingOptionsText.InterferenceChecking:
					checkBoxInterferenceChecking.Text = text;
					break;
				case ManufacturingOptionsText.MachineType:
					labelMachineType.Text = text;
					break;
				case ManufacturingOptionsText.FeedRates:
					groupBoxFeedRates.Text = text;
					break;
				case ManufacturingOptionsText.Fine:
					labelFineFeed.Text = text;
					labelFineTurn.Text = text;
					break;
				case ManufacturingOptionsText.Standard:
					labelStandardFeed.Text = text;
					labelStandardTurn.Text = text;
					break;
				case ManufacturingOptionsText.Coarse:
					labelCoarseFeed.Text = text;
					labelCoarseTurn.Text = text;
					break;
				case ManufacturingOptionsText.FaceOff:
					labelFaceOffFeed.Text = text;
					break;
				case ManufacturingOptionsText.TurnRates:
					groupBoxTurnRates.Text = text;
					break;
				case ManufacturingOptionsText.StandardModel:
					groupBoxStandardCarvingModel.Text = text;
					break;
				case ManufacturingOptionsText.Distance:
					labelDistanceFromTable.Text = text;
					// The standard and big model groups share their label texts, so each case here
					// sets both labels.
					labelBigDistanceFromTable.Text = text;
					break;
				case ManufacturingOptionsText.CheckRingHeight:
					labelCheckRingHeight.Text = text;
					labelBigCheckRingHeight.Text = text;
					break;
				case ManufacturingOptionsText.CheckRingAP:
					labelCheckRingAP.Text = text;
					labelBigCheckRingAP.Text = text;
					break;
				case ManufacturingOptionsText.CheckRingML:
					labelCheckRingML.Text = text;
					labelBigCheckRingML.Text = text;
					break;
				case ManufacturingOptionsText.CheckRingFeed:
					labelCheckRingFeed.Text = text;
					labelBigCheckRingFeed.Text = text;
					break;
				case ManufacturingOptionsText.BigModel:
					groupBoxBigCarvingModel.Text = text;
					break;
				case ManufacturingOptionsText.ErrorInvalidEntryOrEntries:
					// Only stored here; it is displayed when OK finds an invalid entry.
					ErrorMessageInvalidEntryOrEntries = text;
					break;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// Builds and positions the controls with English default texts, which SetText can replace.
		/// It also wires the button clicks and the machine type change to their handlers. The range
		/// box is disabled, so its value is shown but never saved.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelToolpathDirectory = new System.Windows.Forms.Label();
			this.buttonToolpathDirectory = new System.Windows.Forms.Button();
			this.labelMachineType = new System.Windows.Forms.Label();
			this.groupBoxFeedRates = new System.Windows.Forms.GroupBox();
			this.textBoxCoarseFeed = new System.Windows.Forms.TextBox();
			this.textBoxStandardFeed = new System.Windows.Forms.TextBox();
			this.textBoxFineFeed = new System.Windows.Forms.TextBox();
			this.labelCoarseFeed = new System.Windows.Forms.Label();
			this.labelStandardFeed = new System.Windows.Forms.Label();
			this.labelFineFeed = new System.Windows.Forms.Label();
			this.groupBoxTurnRates = new System.Windows.Forms.GroupBox();
			this.textBoxCoarseTurn = new System.Windows.Forms.TextBox();
			this.textBoxStandardTurn = new System.Windows.Forms.TextBox();
			this.textBoxFineTurn = new System.Windows.Forms.TextBox();
			this.labelCoarseTurn = new System.Windows.Forms.Label();
			this.labelStandardTurn = new System.Windows.Forms.Label();
			this.labelFineTurn = new System.Windows.Forms.Label();
			this.groupBoxStandardCarvingModel = new System.Windows.Forms.GroupBox();
			this.textBoxCheckRingFeed = new System.Windows.Forms.TextBox();
			this.textBoxCheckRingML = new System.Windows.Forms.TextBox();
			this.textBoxCheckRingAP = new System.Windows.Forms.TextBox();
			this.textBoxCheckRingHeight = new System.Windows.Forms.TextBox();
			this.textBoxDistanceFromTable = new System.Windows.Forms.TextBox();
			this.labelCheckRingFeed = new System.Windows.Forms.Label();
			this.labelCheckRingML = new System.Windows.Forms.Label();
			this.labelCheckRingAP = new System.Windows.Forms.Label();
			this.labelCheckRingHeight = new System.Windows.Forms.Label();
			this.labelDistanceFromTable = new System.Windows.Forms.Label();
			this.groupBoxBigCarvingModel = new System.Windows.Forms.GroupBox();
			this.textBoxBigCheckRingFeed = new System.Windows.Forms.TextBox();
			this.textBoxBigCheckRingML = new System.Windows.Forms.TextBox();
			this.textBoxBigCheckRingAP = new System.Windows.Forms.TextBox();
			this.textBoxBigCheckRingHeight = new System.Windows.Forms.TextBox();
			this.textBoxBigDistanceFromTable = new System.Windows.Forms.TextBox();
			this.labelBigCheckRingFeed = new System.Windows.Forms.Label();
			this.labelBigCheckRingML = new System.Windows.Forms.Label();
			this.labelBigCheckRingAP = new System.Windows.Forms.Label();
			this.labelBigCheckRingHeight = new System.Windows.Forms.Label();
			this.labelBigDistanceFromTable = new System.Windows.Forms.Label();
			this.checkBoxInterferenceChecking = new System.Windows.Forms.CheckBox();
			this.labelMachineRange = new System.Windows.Forms.Label();
			this.labelToolDiameter = new System.Windows.Forms.Label();
			this.textBoxMachineRange = new System.Windows.Forms.TextBox();
			this.textBoxToolDiameter = new System.Windows.Forms.TextBox();
			this.comboBoxMachineType = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.textBoxToolpathDirectory = new System.Windows.Forms.TextBox();
			this.labelFaceOffFeed = new System.Windows.Forms.Label();
			this.textBoxFaceOffFeed = new System.Windows.Forms.TextBox();
			this.groupBoxFeedRates.SuspendLayout();
			this.groupBoxTurnRates.SuspendLayout();
			this.groupBoxStandardCarvingModel.SuspendLayout();
			this.groupBoxBigCarvingModel.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelToolpathDirectory
			// 
			this.labelToolpathDirectory.Location = new System.Drawing.Point(8, 16);
			this.labelToolpathDirectory.Name = "labelToolpathDirectory";
			this.labelToolpathDirectory.Size = new System.Drawing.Size(160, 24);
			this.labelToolpathDirectory.TabIndex = 0;
			this.labelToolpathDirectory.Text = "Toolpath Directory";
			// 
			// buttonToolpathDirectory
			// 
			this.buttonToolpathDirectory.Location = new System.Drawing.Point(376, 16);
			this.buttonToolpathDirectory.Name = "buttonToolpathDirectory";
			this.buttonToolpathDirectory.Size = new System.Drawing.Size(24, 24);
			this.buttonToolpathDirectory.TabIndex = 1;
			this.buttonToolpathDirectory.Text = "...";
			this.buttonToolpathDirectory.Click += new System.EventHandler(this.buttonToolpathDirectory_Click);
			// 
			// labelMachineType
			// 
			this.labelMachineType.Location = new System.Drawing.Point(16, 64);
			this.labelMachineType.Name = "labelMachineType";
			this.labelMachineType.Size = new System.Drawing.Size(152, 24);
			this.labelMachineType.TabIndex = 2;
			this.labelMachineType.Text = "Machine Type";
			// 
			// groupBoxFeedRates
			// 
			this.groupBoxFeedRates.Controls.Add(this.textBoxFaceOffFeed);
			this.groupBoxFeedRates.Controls.Add(this.labelFaceOffFeed);
			this.groupBoxFeedRates.Controls.Add(this.textBoxCoarseFeed);
			this.groupBoxFeedRates.Controls.Add(this.textBoxStandardFeed);
			this.groupBoxFeedRates.Controls.Add(this.textBoxFineFeed);
			this.groupBoxFeedRates.Controls.Add(this.labelCoarseFeed);
			this.groupBoxFeedRates.Controls.Add(this.labelStandardFeed);
			this.groupBoxFeedRates.Controls.Add(this.labelFineFeed);
			this.groupBoxFeedRates.Location = new System.Drawing.Point(40, 160);
			this.groupBoxFeedRates.Name = "groupBoxFeedRates";
			this.groupBoxFeedRates.Size = new System.Drawing.Size(208, 176);
			this.groupBoxFeedRates.TabIndex = 3;
			this.groupBoxFeedRates.TabStop = false;
			this.groupBoxFeedRates.Text = "Feed Rates";
			// 
			// textBoxCoarseFeed
			// 
			this.textBoxCoarseFeed.Location = new System.Drawing.Point(128, 106);
			this.textBoxCoarseFeed.Name = "textBoxCoarseFeed";
			this.textBoxCoarseFeed.Size = new System.Drawing.Size(56, 20);
			this.textBoxCoarseFeed.TabIndex = 5;
			this.textBoxCoarseFeed.Text = "";
			// 
			// textBoxStandardFeed
			// 
			this.textBoxStandardFeed.Location = new System.Drawing.Point(128, 74);
			this.textBoxStandardFeed.Name = "textBoxStandardFeed";
			this.textBoxStandardFeed.Size = new System.Drawing.Size(56, 20);
			this.textBoxStandardFeed.TabIndex = 4;
			this.textBoxStandardFeed.Text = "";
			// 
			// textBoxFineFeed
			// 
			this.textBoxFineFeed.BackColor = System.Drawing.Color.White;
			this.textBoxFineFeed.Location = new System.Drawing.Point(128, 42);
			this.textBoxFineFeed.Name = "textBoxFineFeed";
			this.textBoxFineFeed.Size = new System.Drawing.Size(56, 20);
			this.textBoxFineFeed.TabIndex = 3;
			this.textBoxFineFeed.Text = "";
			// 
			// labelCoarseFeed
			// 
			this.labelCoarseFeed.Location = new System.Drawing.Point(16, 104);
			this.labelCoarseFeed.Name = "labelCoarseFeed";
			this.labelCoarseFeed.Size = new System.Drawing.Size(104, 24);
			this.labelCoarseFeed.TabIndex = 2;
			this.labelCoarseFeed.Text = "Coarse";
			// 
			// labelStandardFeed
			// 
			this.labelStandardFeed.Location = new System.Drawing.Point(16, 72);
			this.labelStandardFeed.Name = "labelStandardFeed";
			this.labelStandardFeed.Size = new System.Drawing.Size(104, 24);
			this.labelStandardFeed.TabIndex = 1;
			this.labelStandardFeed.Text = "Standard";
			// 
			// labelFineFeed
			// 
			this.labelFineFeed.Location = new System.Drawing.Point(16, 40);
			this.labelFineFeed.Name = "labelFineFeed";
			this.labelFineFeed.Size = new System.Drawing.Size(104, 24);
			this.labelFineFeed.TabIndex = 0;
			this.labelFineFeed.Text = "Fine";
			// 
			// groupBoxTurnRates
			// 
			this.groupBoxTurnRates.Controls.Add(this.textBoxCoarseTurn);
			this.groupBoxTurnRates.Controls.Add(this.textBoxStandardTurn);
			this.groupBoxTurnRates.Controls.Add(this.textBoxFineTurn);
			this.groupBoxTurnRates.Controls.Add(this.labelCoarseTurn);
			this.groupBoxTurnRates.Controls.Add(this.labelStandardTurn);
			this.groupBoxTurnRates.Controls.Add(this.labelFineTurn);
			this.groupBoxTurnRates.Location = new System.Drawing.Point(280, 160);
			this.groupBoxTurnRates.Name = "groupBoxTurnRates";
			this.groupBoxTurnRates.Size = new System.Drawing.Size(208, 176);
			this.groupBoxTurnRates.TabIndex = 4;
			this.groupBoxTurnRates.TabStop = false;
			this.groupBoxTurnRates.Text = "Turn Rates";
			// 
			// textBoxCoarseTurn
			// 
			this.textBoxCoarseTurn.Location = new System.Drawing.Point(128, 106);
			this.textBoxCoarseTurn.Name = "textBoxCoarseTurn";
			this.textBoxCoarseTurn.Size = new System.Drawing.Size(56, 20);
			this.textBoxCoarseTurn.TabIndex = 5;
			this.textBoxCoarseTurn.Text = "";
			// 
			// textBoxStandardTurn
			// 
			this.textBoxStandardTurn.Location = new System.Drawing.Point(128, 74);
			this.textBoxStandardTurn.Name = "textBoxStandardTurn";
			this.textBoxStandardTurn.Size = new System.Drawing.Size(56, 20);
			this.textBoxStandardTurn.TabIndex = 4;
			this.textBoxStandardTurn.Text = "";
			// 
			// textBoxFineTurn
			// 
			this.textBoxFineTurn.Location = new System.Drawing.Point(128, 42);
			this.textBoxFineTurn.Name = "textBoxFineTurn";
			this.textBoxFineTurn.Size = new System.Drawing.Size(56, 20);
			this.textBoxFineTurn.TabIndex = 3;
			this.textBoxFineTurn.Text = "";
			// 
			// labelCoarseTurn
			// 
			this.labelCoarseTurn.Location = new System.Drawing.Point(16, 104);
			this.labelCoarseTurn.Name = "labelCoarseTurn";
			this.labelCoarseTurn.Size = new System.Drawing.Size(104, 24);
			this.labelCoarseTurn.TabIndex = 2;
			this.labelCoarseTurn.Text = "Coarse";
			// 
			// labelStandardTurn
			// 
			this.labelStandardTurn.Location = new System.Drawing.Point(16, 72);
			this.labelStandardTurn.Name = "labelStandardTurn";
			this.labelStandardTurn.Size = new System.Drawing.Size(104, 24);
			this.labelStandardTurn.TabIndex = 1;
			this.labelStandardTurn.Text = "Standard";
			// 
			// labelFineTurn
			// 
			this.labelFineTurn.Location = new System.Drawing.Point(16, 40);
			this.labelFineTurn.Name = "labelFineTurn";
			this.labelFineTurn.Size = new System.Drawing.Size(104, 24);
			this.labelFineTurn.TabIndex = 0;
			this.labelFineTurn.Text = "Fine";
			// 
			// groupBoxStandardCarvingModel
			// 
			this.groupBoxStandardCarvingModel.Controls.Add(this.textBoxCheckRingFeed);
			this.groupBoxStandardCarvingModel.Controls.Add(this.textBoxCheckRingML);
			this.groupBoxStandardCarvingModel.Controls.Add(this.textBoxCheckRingAP);
			this.groupBoxStandardCarvingModel.Controls.Add(this.textBoxCheckRingHeight);
			this.groupBoxStandardCarvingModel.Controls.Add(this.textBoxDistanceFromTable);
			this.groupBoxStandardCarvingModel.Controls.Add(this.labelCheckRingFeed);
			this.groupBoxStandardCarvingModel.Controls.Add(this.labelCheckRingML);
			this.groupBoxStandardCarvingModel.Controls.Add(this.labelCheckRingAP);
			this.groupBoxStandardCarvingModel.Controls.Add(this.labelCheckRingHeight);
			this.groupBoxStandardCarvingModel.Controls.Add(this.labelDistanceFromTable);
			this.groupBoxStandardCarvingModel.Location = new System.Drawing.Point(40, 352);
			this.groupBoxStandardCarvingModel.Name = "groupBoxStandardCarvingModel";
			this.groupBoxStandardCarvingModel.Size = new System.Drawing.Size(208, 232);
			this.groupBoxStandardCarvingModel.TabIndex = 5;
			this.groupBoxStandardCarvingModel.TabStop = false;
			this.groupBoxStandardCarvingModel.Text = "Standard Carving Model";
			// 
			// textBoxCheckRingFeed
			// 
			this.textBoxCheckRingFeed.Location = new System.Drawing.Point(128, 192);
			this.textBoxCheckRingFeed.Name = "textBoxCheckRingFeed";
			this.textBoxCheckRingFeed.Size = new System.Drawing.Size(56, 20);
			this.textBoxCheckRingFeed.TabIndex = 9;
			this.textBoxCheckRingFeed.Text = "";
			// 
			// textBoxCheckRingML
			// 
			this.textBoxCheckRingML.Location = new System.Drawing.Point(128, 152);
			this.textBoxCheckRingML.Name = "textBoxCheckRingML";
			this.textBoxCheckRingML.Size = new System.Drawing.Size(56, 20);
			this.textBoxCheckRingML.TabIndex = 8;
			this.textBoxCheckRingML.Text = "";
			// 
			// textBoxCheckRingAP
			// 
			this.textBoxCheckRingAP.Location = new System.Drawing.Point(128, 112);
			this.textBoxCheckRingAP.Name = "textBoxCheckRingAP";
			this.textBoxCheckRingAP.Size = new System.Drawing.Size(56, 20);
			this.textBoxCheckRingAP.TabIndex = 7;
			this.textBoxCheckRingAP.Text = "";
			// 
			// textBoxCheckRingHeight
			// 
			this.textBoxCheckRingHeight.Location = new System.Drawing.Point(128, 72);
			this.textBoxCheckRingHeight.Name = "textBoxCheckRingHeight";
			this.textBoxCheckRingHeight.Size = new System.Drawing.Size(56, 20);
			this.textBoxCheckRingHeight.TabIndex = 6;
			this.textBoxCheckRingHeight.Text = "";
			// 
			// textBoxDistanceFromTable
			// 
			this.textBoxDistanceFromTable.Location = new System.Drawing.Point(128, 32);
			this.textBoxDistanceFromTable.Name = "textBoxDistanceFromTable";
			this.textBoxDistanceFromTable.Size = new System.Drawing.Size(56, 20);
			this.textBoxDistanceFromTable.TabIndex = 5;
			this.textBoxDistanceFromTable.Text = "";
			// 
			// labelCheckRingFeed
			// 
			this.labelCheckRingFeed.Location = new System.Drawing.Point(16, 192);
			this.labelCheckRingFeed.Name = "labelCheckRingFeed";
			this.labelCheckRingFeed.Size = new System.Drawing.Size(104, 24);
			this.labelCheckRingFeed.TabIndex = 4;
			this.labelCheckRingFeed.Text = "Check ring feed";
			// 
			// labelCheckRingML
			// 
			this.labelCheckRingML.Location = new System.Drawing.Point(16, 152);
			this.labelCheckRingML.Name = "labelCheckRingML";
			this.labelCheckRingML.Size = new System.Drawing.Size(96, 24);
			this.labelCheckRingML.TabIndex = 3;
			this.labelCheckRingML.Text = "Check ring ML";
			// 
			// labelCheckRingAP
			// 
			this.labelCheckRingAP.Location = new System.Drawing.Point(16, 112);
			this.labelCheckRingAP.Name = "labelCheckRingAP";
			this.labelCheckRingAP.Size = new System.Drawing.Size(96, 24);
			this.labelCheckRingAP.TabIndex = 2;
			this.labelCheckRingAP.Text = "Check ring AP";
			// 
			// labelCheckRingHeight
			// 
			this.labelCheckRingHeight.Location = new System.Drawing.Point(16, 72);
			this.labelCheckRingHeight.Name = "labelCheckRingHeight";
			this.labelCheckRingHeight.Size = new System.Drawing.Size(104, 16);
			this.labelCheckRingHeight.TabIndex = 1;
			this.labelCheckRingHeight.Text = "Check ring height";
			// 
			// labelDistanceFromTable
			// 
			this.labelDistanceFromTable.Location = new System.Drawing.Point(16, 32);
			this.labelDistanceFromTable.Name = "labelDistanceFromTable";
			this.labelDistanceFromTable.Size = new System.Drawing.Size(104, 24);
			this.labelDistanceFromTable.TabIndex = 0;
			this.labelDistanceFromTable.Text = "Distance from table";
			// 
			// groupBoxBigCarvingModel
			// 
			this.groupBoxBigCarvingModel.Controls.Add(this.textBoxBigCheckRingFeed);
			this.groupBoxBigCarvingModel.Controls.Add(this.textBoxBigCheckRingML);
			this.groupBoxBigCarvingModel.Controls.Add(this.textBoxBigCheckRingAP);
			this.groupBoxBigCarvingModel.Controls.Add(this.textBoxBigCheckRingHeight);
			this.groupBoxBigCarvingModel.Controls.Add(this.textBoxBigDistanceFromTable);
			this.groupBoxBigCarvingModel.Controls.Add(this.labelBigCheckRingFeed);
			this.groupBoxBigCarvingModel.Controls.Add(this.labelBigCheckRingML);
			this.groupBoxBigCarvingModel.Controls.Add(this.labelBigCheckRingAP);
			this.groupBoxBigCarvingModel.Controls.Add(this.labelBigCheckRingHeight);
			this.groupBoxBigCarvingModel.Controls.Add(this.labelBigDistanceFromTable);
			this.groupBoxBigCarvingModel.Location = new System.Drawing.Point(280, 352);
			this.groupBoxBigCarvingModel.Name = "groupBoxBigCarvingModel";
			this.groupBoxBigCarvingModel.Size = new System.Drawing.Size(208, 232);
			this.groupBoxBigCarvingModel.TabIndex = 6;
			this.groupBoxBigCarvingModel.TabStop = false;
			this.groupBoxBigCarvingModel.Text = "Big Carving Model";
			// 
			// textBoxBigCheckRingFeed
			// 
			this.textBoxBigCheckRingFeed.Location = new System.Drawing.Point(128, 192);
			this.textBoxBigCheckRingFeed.Name = "textBoxBigCheckRingFeed";
			this.textBoxBigCheckRingFeed.Size = new System.Drawing.Size(56, 20);
			this.textBoxBigCheckRingFeed.TabIndex = 9;
			this.textBoxBigCheckRingFeed.Text = "";
			// 
			// textBoxBigCheckRingML
			// 
			this.textBoxBigCheckRingML.Location = new System.Drawing.Point(128, 152);
			this.textBoxBigCheckRingML.Name = "textBoxBigCheckRingML";
			this.textBoxBigCheckRingML.Size = new System.Drawing.Size(56, 20);
			this.textBoxBigCheckRingML.TabIndex = 8;
			this.textBoxBigCheckRingML.Text = "";
			// 
			// textBoxBigCheckRingAP
			// 
			this.textBoxBigCheckRingAP.Location = new System.Drawing.Point(128, 112);
			this.textBoxBigCheckRingAP.Name = "textBoxBigCheckRingAP";
			this.textBoxBigCheckRingAP.Size = new System.Drawing.Size(56, 20);
			this.textBoxBigCheckRingAP.TabIndex = 7;
			this.textBoxBigCheckRingAP.Text = "";
			// 
			// textBoxBigCheckRingHeight
			// 
			this.textBoxBigCheckRingHeight.Location = new System.Drawing.Point(128, 72);
			this.textBoxBigCheckRingHeight.Name = "textBoxBigCheckRingHeight";
			this.textBoxBigCheckRingHeight.Size = new System.Drawing.Size(56, 20);
			this.textBoxBigCheckRingHeight.TabIndex = 6;
			this.textBoxBigCheckRingHeight.Text = "";
			// 
			// textBoxBigDistanceFromTable
			// 
			this.textBoxBigDistanceFromTable.Location = new System.Drawing.Point(128, 32);
			this.textBoxBigDistanceFromTable.Name = "textBoxBigDistanceFromTable";
			this.textBoxBigDistanceFromTable.Size = new System.Drawing.Size(56, 20);
			this.textBoxBigDistanceFromTable.TabIndex = 5;
			this.textBoxBigDistanceFromTable.Text = "";
			// 
			// labelBigCheckRingFeed
			// 
			this.labelBigCheckRingFeed.Location = new System.Drawing.Point(16, 192);
			this.labelBigCheckRingFeed.Name = "labelBigCheckRingFeed";
			this.labelBigCheckRingFeed.Size = new System.Drawing.Size(104, 24);
			this.labelBigCheckRingFeed.TabIndex = 4;
			this.labelBigCheckRingFeed.Text = "Check ring feed";
			// 
			// labelBigCheckRingML
			// 
			this.labelBigCheckRingML.Location = new System.Drawing.Point(16, 152);
			this.labelBigCheckRingML.Name = "labelBigCheckRingML";
			this.labelBigCheckRingML.Size = new System.Drawing.Size(104, 16);
			this.labelBigCheckRingML.TabIndex = 3;
			this.labelBigCheckRingML.Text = "Check ring ML";
			// 
			// labelBigCheckRingAP
			// 
			this.labelBigCheckRingAP.Location = new System.Drawing.Point(16, 112);
			this.labelBigCheckRingAP.Name = "labelBigCheckRingAP";
			this.labelBigCheckRingAP.Size = new System.Drawing.Size(104, 24);
			this.labelBigCheckRingAP.TabIndex = 2;
			this.labelBigCheckRingAP.Text = "Check ring AP";
			// 
			// labelBigCheckRingHeight
			// 
			this.labelBigCheckRingHeight.Location = new System.Drawing.Point(16, 72);
			this.labelBigCheckRingHeight.Name = "labelBigCheckRingHeight";
			this.labelBigCheckRingHeight.Size = new System.Drawing.Size(104, 24);
			this.labelBigCheckRingHeight.TabIndex = 1;
			this.labelBigCheckRingHeight.Text = "Check ring height";
			// 
			// labelBigDistanceFromTable
			// 
			this.labelBigDistanceFromTable.Location = new System.Drawing.Point(16, 32);
			this.labelBigDistanceFromTable.Name = "labelBigDistanceFromTable";
			this.labelBigDistanceFromTable.Size = new System.Drawing.Size(104, 24);
			this.labelBigDistanceFromTable.TabIndex = 0;
			this.labelBigDistanceFromTable.Text = "Distance from table";
			// 
			// checkBoxInterferenceChecking
			// 
			this.checkBoxInterferenceChecking.Location = new System.Drawing.Point(40, 104);
			this.checkBoxInterferenceChecking.Name = "checkBoxInterferenceChecking";
			this.checkBoxInterferenceChecking.Size = new System.Drawing.Size(160, 24);
			this.checkBoxInterferenceChecking.TabIndex = 7;
			this.checkBoxInterferenceChecking.Text = "Interference checking";
			// 
			// labelMachineRange
			// 
			this.labelMachineRange.Location = new System.Drawing.Point(320, 64);
			this.labelMachineRange.Name = "labelMachineRange";
			this.labelMachineRange.Size = new System.Drawing.Size(104, 32);
			this.labelMachineRange.TabIndex = 8;
			this.labelMachineRange.Text = "Machine Range";
			// 
			// labelToolDiameter
			// 
			this.labelToolDiameter.Location = new System.Drawing.Point(320, 104);
			this.labelToolDiameter.Name = "labelToolDiameter";
			this.labelToolDiameter.Size = new System.Drawing.Size(104, 32);
			this.labelToolDiameter.TabIndex = 9;
			this.labelToolDiameter.Text = "Tool Diameter";
			// 
			// textBoxMachineRange
			// 
			this.textBoxMachineRange.Enabled = false;
			this.textBoxMachineRange.Location = new System.Drawing.Point(432, 64);
			this.textBoxMachineRange.Name = "textBoxMachineRange";
			this.textBoxMachineRange.Size = new System.Drawing.Size(56, 20);
			this.textBoxMachineRange.TabIndex = 10;
			this.textBoxMachineRange.Text = "";
			// 
			// textBoxToolDiameter
			// 
			this.textBoxToolDiameter.Location = new System.Drawing.Point(432, 104);
			this.textBoxToolDiameter.Name = "textBoxToolDiameter";
			this.textBoxToolDiameter.Size = new System.Drawing.Size(56, 20);
			this.textBoxToolDiameter.TabIndex = 11;
			this.textBoxToolDiameter.Text = "";
			// 
			// comboBoxMachineType
			// 
			this.comboBoxMachineType.Location = new System.Drawing.Point(176, 64);
			this.comboBoxMachineType.Name = "comboBoxMachineType";
			this.comboBoxMachineType.Size = new System.Drawing.Size(128, 21);
			this.comboBoxMachineType.TabIndex = 12;
			this.comboBoxMachineType.SelectedIndexChanged += new System.EventHandler(this.comboBoxMachineType_SelectedIndexChanged);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(280, 600);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(104, 24);
			this.buttonOK.TabIndex = 13;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.Location = new System.Drawing.Point(400, 600);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(88, 24);
			this.buttonCancel.TabIndex = 14;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// textBoxToolpathDirectory
			// 
			this.textBoxToolpathDirectory.Location = new System.Drawing.Point(176, 16);
			this.textBoxToolpathDirectory.Name = "textBoxToolpathDirectory";
			this.textBoxToolpathDirectory.Size = new System.Drawing.Size(184, 20);
			this.textBoxToolpathDirectory.TabIndex = 15;
			this.textBoxToolpathDirectory.Text = "";
			// 
			// labelFaceOffFeed
			// 
			this.labelFaceOffFeed.Location = new System.Drawing.Point(16, 136);
			this.labelFaceOffFeed.Name = "labelFaceOffFeed";
			this.labelFaceOffFeed.Size = new System.Drawing.Size(104, 24);
			this.labelFaceOffFeed.TabIndex = 6;
			this.labelFaceOffFeed.Text = "Face Off";
			// 
			// textBoxFaceOffFeed
			// 
			this.textBoxFaceOffFeed.Location = new System.Drawing.Point(128, 138);
			this.textBoxFaceOffFeed.Name = "textBoxFaceOffFeed";
			this.textBoxFaceOffFeed.Size = new System.Drawing.Size(56, 20);
			this.textBoxFaceOffFeed.TabIndex = 7;
			this.textBoxFaceOffFeed.Text = "";
			// 
			// ManufacturingOptions
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(520, 636);
			this.Controls.Add(this.textBoxToolpathDirectory);
			this.Controls.Add(this.textBoxToolDiameter);
			this.Controls.Add(this.textBoxMachineRange);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxMachineType);
			this.Controls.Add(this.labelToolDiameter);
			this.Controls.Add(this.labelMachineRange);
			this.Controls.Add(this.checkBoxInterferenceChecking);
			this.Controls.Add(this.groupBoxBigCarvingModel);
			this.Controls.Add(this.groupBoxStandardCarvingModel);
			this.Controls.Add(this.groupBoxTurnRates);
			this.Controls.Add(this.groupBoxFeedRates);
			this.Controls.Add(this.labelMachineType);
			this.Controls.Add(this.buttonToolpathDirectory);
			this.Controls.Add(this.labelToolpathDirectory);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ManufacturingOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Manufacturing Options";
			this.groupBoxFeedRates.ResumeLayout(false);
			this.groupBoxTurnRates.ResumeLayout(false);
			this.groupBoxStandardCarvingModel.ResumeLayout(false);
			this.groupBoxBigCarvingModel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Substitutes the axis letter into the stored template. If SetText has not provided a
		/// template, the result is empty.
		/// </summary>
		string GetAxialRangeLabel(string axis)
		{
			return RawAxialRangeText.Replace("%Axis%", axis);
		}

		/// <summary>
		/// Shows the raw axial range stored for the machine named in the combo box, each machine
		/// using its own settings key. Text that matches no machine name leaves the box as it was.
		/// </summary>
		private void SetAxialRangeTextForMachine()
		{
			switch (comboBoxMachineType.Text)
			{
				case MachineNameABT:
					textBoxMachineRange.Text = appSettings.GetMachineSetting("Carver_machineAxialRangeABT");
					break;
				case MachineNameB1700:
					textBoxMachineRange.Text = appSettings.GetMachineSetting("Carver_machineAxialRangeB1700");
					break;
				case MachineNameBMC5:
					textBoxMachineRange.Text = appSettings.GetMachineSetting("Carver_machineAxialRangeBMC5");
					break;
				case MachineNameTRM:
					textBoxMachineRange.Text = appSettings.GetMachineSetting("Carver_machineAxialRangeTRM");
					break;
			}
		}

		/// <summary>
		/// Reports whether the text parses as a double and marks the box accordingly. The colours
		/// are reset first, so a box corrected since the last attempt loses its error colouring.
		/// </summary>
		private void ValidateNumericText(TextBox textBox, out bool success)
		{
			success = true;

			// set to valid settings initially
			textBox.BackColor = OBColor.White; 
			textBox.ForeColor = OBColor.Black;

			try
			{
				Convert.ToDouble(textBox.Text);
			}
			catch
			{
				// A dark background with white text marks each box that failed.
				textBox.BackColor = System.Drawing.SystemColors.ControlDarkDark;
				textBox.ForeColor = OBColor.White;
				success = false;
			}
		}

		/// <summary>
		/// Every field is validated before any is saved, so a single bad entry prevents a partial
		/// write. Validation does not stop at the first failure, which lets all invalid boxes be
		/// highlighted at once. After that the values are converted again and stored.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Determine whether or not the required numeric conversion of the text is possible
			bool conversionSuccess = true;

			// Record any failures so we can denote the entire dialog as invalid
			bool anyFailure = false;

			// Validate each numeric value that must undergo string-to-number conversion

			// Tool settings
			ValidateNumericText(textBoxToolDiameter, out conversionSuccess);
			// conversionSuccess is overwritten by each call, so anyFailure collects the results of
			// all the checks.
			if (!conversionSuccess)
				anyFailure = true;

			ValidateNumericText(textBoxFineFeed, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;
			ValidateNumericText(textBoxStandardFeed, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;
			ValidateNumericText(textBoxCoarseFeed, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;
			ValidateNumericText(textBoxFaceOffFeed, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;

			ValidateNumericText(textBoxFineTurn, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;
			ValidateNumericText(textBoxStandardTurn, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;
			ValidateNumericText(textBoxCoarseTurn, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;

			// Carving model
			ValidateNumericText(textBoxDistanceFromTable, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;
			ValidateNumericText(textBoxCheckRingAP, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;
			ValidateNumericText(textBoxCheckRingML, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;
			ValidateNumericText(textBoxCheckRingHeight, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;
			ValidateNumericText(textBoxCheckRingFeed, out conversionSuccess);
			if (!conversionSuccess)
				anyFailure = true;

			// Big model fields are checked only when they are in use, so hidden boxes never block
			// OK.
			if (usingBigCarving)
			{
				// Big carving model
				ValidateNumericText(textBoxBigDistanceFromTable, out conversionSuccess);
				if (!conversionSuccess)
					anyFailure = true;
				ValidateNumericText(textBoxBigCheckRingAP, out conversionSuccess);
				if (!conversionSuccess)
					anyFailure = true;
				ValidateNumericText(textBoxBigCheckRingML, out conversionSuccess);
				if (!conversionSuccess)
					anyFailure = true;
				ValidateNumericText(textBoxBigCheckRingHeight, out conversionSuccess);
				if (!conversionSuccess)
					anyFailure = true;
				ValidateNumericText(textBoxBigCheckRingFeed, out conversionSuccess);
				if (!conversionSuccess)
					anyFailure = true;
			}

			// Alert the user if any of the text is invalid and return (without closing the dialog)
			if (anyFailure)
			{
				// The dialog stays open so the highlighted boxes can be corrected.
				MessageBox.Show(ErrorMessageInvalidEntryOrEntries);
				return;
			}

			// Set before the writes, so the caller sees OK once the dialog closes.
			DialogResult = DialogResult.OK;

			// Now that we know no conversions will throw, set the actual settings
			appSettings.SetMachineSetting("File_toolpathPath", textBoxToolpathDirectory.Text);

			// Text typed into the combo box that matches no machine name is saved as
			// MachineType.Unknown.
			MachineType machineType = MachineType.Unknown;
			switch (comboBoxMachineType.Text)
			{
				case MachineNameABT:
					machineType = MachineType.ABT;
					break;
				case MachineNameB1700:
					machineType = MachineType.B1700;
					break;
				case MachineNameBMC5:
					machineType = MachineType.BMC5;
					break;
				case MachineNameTRM:
					machineType = MachineType.TRM;
					break;
			}
			// The machine type is stored as the enum's integer value, the same form the
			// ApplicationSettings setter reads back.
			appSettings.SetMachineSetting("Carver_machineType", (int)machineType);

			// The entered diameter is halved into the stored radius, so "6" becomes 3.
			appSettings.SetMachineSetting("Carver_toolRadiusInMM", Convert.ToDouble(textBoxToolDiameter.Text) / 2);
			// The check box value is saved as a boolean and needs no validation.
			appSettings.SetMachineSetting("Carver_interferenceCheck", checkBoxInterferenceChecking.Checked);
			appSettings.SetMachineSetting("Carver_fineFeedInMM", Convert.ToDouble(textBoxFineFeed.Text));
			appSettings.SetMachineSetting("Carver_standardFeedInMM", Convert.ToDouble(textBoxStandardFeed.Text));
			appSettings.SetMachineSetting("Carver_coarseFeedInMM", Convert.ToDouble(textBoxCoarseFeed.Text));
			appSettings.SetMachineSetting("Carver_faceOffFeedInMM", Convert.ToDouble(textBoxFaceOffFeed.Text));
			appSettings.SetMachineSetting("Carver_fineTurnInDegrees", Convert.ToDouble(textBoxFineTurn.Text));
			appSettings.SetMachineSetting("Carver_standardTurnInDegrees", Convert.ToDouble(textBoxStandardTurn.Text));
			appSettings.SetMachineSetting("Carver_coarseTurnInDegrees", Convert.ToDouble(textBoxCoarseTurn.Text));

			appSettings.SetMachineSetting("CarvingModel_distanceFromTable", Convert.ToDouble(textBoxDistanceFromTable.Text));
			appSettings.SetMachineSetting("CarvingModel_checkRingAP", Convert.ToDouble(textBoxCheckRingAP.Text));
			appSettings.SetMachineSetting("CarvingModel_checkRingML", Convert.ToDouble(textBoxCheckRingML.Text));
			appSettings.SetMachineSetting("CarvingModel_checkRingHeight", Convert.ToDouble(textBoxCheckRingHeight.Text));
			appSettings.SetMachineSetting("CarvingModel_checkRingFeed", Convert.ToDouble(textBoxCheckRingFeed.Text));

			// Mirrors the conditional load and validation, so big model settings are written only
			// when the group is shown.
			if (usingBigCarving)
			{
				appSettings.SetMachineSetting("BigCarvingModel_distanceFromTable", Convert.ToDouble(textBoxBigDistanceFromTable.Text));
				appSettings.SetMachineSetting("BigCarvingModel_checkRingAP", Convert.ToDouble(textBoxBigCheckRingAP.Text));
				appSettings.SetMachineSetting("BigCarvingModel_checkRingML", Convert.ToDouble(textBoxBigCheckRingML.Text));
				appSettings.SetMachineSetting("BigCarvingModel_checkRingHeight", Convert.ToDouble(textBoxBigCheckRingHeight.Text));
				appSettings.SetMachineSetting("BigCarvingModel_checkRingFeed", Convert.ToDouble(textBoxBigCheckRingFeed.Text));
			}

			Close();
		}

		/// <summary>
		/// Closes without writing anything, so the store keeps the values it had when the dialog
		/// opened.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Refreshes both the range value and the axis label for the chosen machine, Z for ABT and
		/// B1700 and X for BMC5 and TRM. Text that matches no machine name changes neither.
		/// </summary>
		private void comboBoxMachineType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			switch (comboBoxMachineType.Text)
			{
				case MachineNameABT:
				case MachineNameB1700:
					SetAxialRangeTextForMachine();
					labelMachineRange.Text = GetAxialRangeLabel("Z");
					break;
				case MachineNameBMC5:
				case MachineNameTRM:
					SetAxialRangeTextForMachine();
					labelMachineRange.Text = GetAxialRangeLabel("X");
					break;
			}
		}

		/// <summary>
		/// Opens a folder picker that starts at the current path and copies the chosen folder into
		/// the text box. Nothing is saved until OK is pressed.
		/// </summary>
		private void buttonToolpathDirectory_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dlg = new FolderBrowserDialog();

			// Hide the create folder button to make usage modal, somewhat
			dlg.ShowNewFolderButton = false;

			// The current text is passed in as the picker's starting path.
			dlg.SelectedPath = textBoxToolpathDirectory.Text;
			DialogResult ret = dlg.ShowDialog();

			// Only update the text in the text box if the user selected a directory explicitly
			if (ret == DialogResult.OK && System.IO.Directory.Exists(dlg.SelectedPath))
				textBoxToolpathDirectory.Text = dlg.SelectedPath;
			// The picker is disposed after each use, whether or not a folder was chosen.
			dlg.Dispose();
		}
	}

}
