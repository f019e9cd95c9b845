// Stand-in for the types of the 3D modelling and carving engine (GeoModeller, another product):
// its enumerations, parameter blocks and measurement results, with the spellings this program uses.
namespace MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes
{
	using System;

	/// <summary>A point or vector; a class, so that callees can fill it.</summary>
	public class Vec3D
	{
		public double x, y, z;
		public Vec3D() { }
		public Vec3D(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
	}

	/// <summary>A horizontal section: distances from the long axis to the anterior (+x), posterior (-x),
	/// medial (-y) and lateral (+y) surface at height z.</summary>
	public class Section
	{
		public double z, a, p, m, l;
		public Section() { }
		public Section(double z, double a, double p, double m, double l) { this.z = z; this.a = a; this.p = p; this.m = m; this.l = l; }
	}

	/// <summary>One point of an overlay outline: the two photo edges' distances from the axis at z.</summary>
	public class OutlinePoint
	{
		public double z, edge1, edge2;
		public OutlinePoint() { }
		public OutlinePoint(double z, double edge1, double edge2) { this.z = z; this.edge1 = edge1; this.edge2 = edge2; }
	}

	/// <summary>Signed extents of a section: m, msection and psection are negative coordinates.</summary>
	public class SectionSilhouette
	{
		public double m, l, asection, psection, msection, lsection;
	}

	/// <summary>The measures of a model at one height.</summary>
	public class SectionMeasurements
	{
		public SectionSilhouette sil = new SectionSilhouette();
		public double circ;
		public Vec3D centroid = new Vec3D();
		public bool closed;
	}

	/// <summary>Signed extents (p and m negative) of the landmarks or of a tracked section.</summary>
	public class PAMLExtent
	{
		public double p, a, m, l;
	}

	/// <summary>Signed extents of the section under the mouse.</summary>
	public class TrackingLms
	{
		public double a, p, m, l;
	}

	/// <summary>View directions; the numbers are those of MELTAZA.ELNOREN.Direction.</summary>
	public enum Direction
	{
		negX = 0,
		posX = 1,
		negY = 2,
		posY = 3,
		negZ = 4,
		posZ = 5
	}

	/// <summary>The side of a model; Left and Right have the numbers of MELTAZA.ELNOREN.Side.</summary>
	public enum Side
	{
		Both = 0,
		Left = 1,
		Right = 2,
		SDDistal = 3,
		lateral = 4
	}

	public enum Landmark
	{
		None = 0,
		DistalTip,
		Proximal,
		MPT,
		MPTip,
		TDE,
		TFJ,
		MediolateralDiameterAtTilliauxHeight,
		lmSTARTCIRCUMFERENCE,
		Landmark_Boundary,
		lmMARK1,
		lmFINECAVITYLOWESTPOINTZ,
		lmCOARSECAVITYLOWESTPOINTZ,
		centroidOfTopOfCheckRing,
		modelDistalEndOfLandmarks,
		proximalFromLocation
	}

	/// <summary>Error numbers carried in GeoModellerException.Message.</summary>
	public enum GMError
	{
		ModelNotFound = 1,
		LandmarkNotFound = 2,
		OverlayNotFound = 3,
		PatchNotFound = 4,
		FileNotFound = 5,
		FileUnreadable = 6,
		NormalsEqualZeroLengthFixed = 20,
		RebuildReverse = 29,
		OpenGLWarnings = 40,
		OpenGLErrors = 49,
		FolderExistsNoBlob = 60,
		GM_SAVE_INVALID_FHPOINT1_VALUE = 61,
		eUnableToReach = 70
	}

	public enum FileOption { File_OB3, os3d, foOpenRoughViveIndividualLinerToolpathPrf }

	public enum ResampleOption { Resample_NameSelect, roppxalignz }

	public enum TruncateOption { Truncate_Plateau, proximalFromLocation }

	public enum Axis3D { X, Y, Z }

	public enum MouseMode
	{
		CAMERAMODE_SELECT,
		CAMERAMODE_PAN,
		CAMERAMODE_ORBIT
	}

	public enum MachineType
	{
		Unknown = 0,
		ABT = 1,
		B1700 = 2,
		BMC5 = 3,
		TRM = 4
	}

	[Flags]
	public enum MakeToolpathOption
	{
		typeCircular = 1,
		axisSet = 2,
		checkRing = 4,
		home = 8,
		faceOff = 16,
		faceOffToPlane = 32,
		angularTurn = 64,
		interferenceCheck = 128
	}

	public enum GeoModelsMinGapStatsOption { radialFromAxis }

	/// <summary>The carving machine's settings.</summary>
	public struct MachineParameters
	{
		public MachineType machineType;
		public double machineAxialRange, toolRadiusInMM, radiusAfterFaceOff;
		public double coarseFeedInMM, standardFeedInMM, fineFeedInMM, faceOffFeedInMM;
		public double coarseTurnInDegrees, standardTurnInDegrees, fineTurnInDegrees;
		public int slowSpeed, mediumSpeed, fastSpeed;
	}

	/// <summary>How the carving model is placed and ringed.</summary>
	public struct CarvingModelParameters
	{
		public double checkRingAP, checkRingFeed, checkRingHeight, checkRingML, checkRingNotchDepth, checkRingNotchLength;
		public double checkRingTurnInDegrees, distanceFromTable, faceOffRadius;
	}
}
