// Stand-in for the carving and manufacturing side of the 3D modelling engine's control (GeoModeller,
// another product): blank, mandrel, longitudinal view and toolpath members. Declared here with minimal
// bodies; their behaviour belongs to the carving work.
namespace MELTAZA.ELNOREN.Forms.Controls
{
	using System;
	using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

	public partial class GeoModeller
	{
		public string BlankGM { get; set; }
		public string CarvingGM { get; set; }
		public string MandrelGM { get; set; }
		public CarvingModelParameters CarvingModelParas { get; set; }
		public MachineParameters MachineParas { get; set; }

		public void InitializeLongitudinalView(double deltaTheta, double deltaZ, string name) { }
		public void AddGMToLongitudinalView(string name, string colour, bool a, bool b, bool c, bool d, bool e, bool f, bool g) { }
		public void UpdateLongitudinal(int strip) { }
		public void CameraOrbit(double horizontalDegrees, double verticalDegrees) { }
		public void MakeToolpath(MakeToolpathOption option, ref double time) { }
		public void ToolpathSetSpeed(double speed, ref double time, int speedType) { }
		public void ToolpathAddRadialMove(Vec3D position, ref double time, double feed) { }
		public bool ToolpathOutsideMandrel(double clearance) { return true; }
		public void SaveToolpath(string fileName, string header, string footer) { }
		public void GeoModelsMinGapStats(string model1, string model2, GeoModelsMinGapStatsOption option, double zFrom, double zTo, ref double minGap, ref double meanGap, ref double maxGap) { }
		public void AddCheckRing() { }
		public void SetAxis() { }
		public void DistalEndLandmarkPosition() { }
		public PAMLExtent EnquireLandmarkExtents(double z) { return new PAMLExtent(); }
		public bool LandmarkExists(Landmark landmark) { return M().Landmarks.ContainsKey(landmark); }
		public void Open2DBlankFile(string fileName) { }
		public void Open3DBlankFile(string fileName) { }
		public void Open2DMandrelFile(string fileName) { }
	}
}
