using System.Collections;

namespace MELTAZA.ELNOREN.Data
{
	/// <summary>
	/// The inputs and results of one socket build: the job's style, side and photo overlays, the
	/// catalogue values of the socket style, liner, sock and distal cup, the user's adjustments,
	/// and the defaults and stump measures that TTSocketBuilder works out. Lengths are in mm.
	/// </summary>
	public class TTSocketBuilderData
	{
		// Job
		public string socketStyle = "";
		public Side amputationSide = Side.Unknown;
		/// <summary>The photo outlines in the overlay text format (records split by ";": outline z edge1 edge2, patch NAME zLow zHigh height, edgepatch zLow zHigh height).</summary>
		public string anteriorOverlay = "";
		public string lateralOverlay = "";
		/// <summary>The view whose outline gives the stump's length and landmark levels.</summary>
		public Direction preferredViewForLandmarkLevels = Direction.Lateral;
		public Direction unpreferredViewForLandmarkLevels = Direction.Anterior;

		// Socket style (catalogue)
		public string referenceFile = "";
		public bool usingMedialFlarePatch, usingMedialFemoralCondylePatch, usingPTSSuspension, usingPoplitealPatch;
		public int distalLengthStretchDefault;
		public int proximalReductionPercentageDefault;
		public int distalReductionPercentageDefault;

		// User adjustments; 10001 in proximalMLRequired means "use the default width"
		public int proximalReductionPercentageAdjustment;
		public int distalReductionPercentageAdjustment;
		public int distalLengthStretchAdjustment;
		public int proximalMLRequired = Constants.OBNOVALUEINT;
		public int MFCBlendZone;
		public int linerDistalPlateAngle, linerDistalPlateOffsetX, linerDistalPlateOffsetY;

		// Results of the build, the handles start from these
		public int proximalMLDefault;
		public int MPTtoTDEDefault;
		/// <summary>The height at which the proximal ML width is measured.</summary>
		public double proximalMLLevel;
		public double EasySelectStumpCalculatedMPTtoDE, EasySelectStumpCalculatedDistalCirc, EasySelectStumpCalculatedMPTCirc;
		/// <summary>Names of the custom patches of the anterior (coronal) and lateral (sagittal) overlay.</summary>
		public ArrayList patchNamesAnterior = new ArrayList();
		public ArrayList patchNamesLateral = new ArrayList();

		// Inner liner
		public bool usingInnerLiner, usingIndividualLiner;
		public string linerDistalType, linerMaterial, linerManufactureReferenceFile;
		public double linerDistalCushion, linerCompressionDimensionRatio;
		public double linerWallThicknessTop, linerHeightOfTopThickness, linerHeightOfMiddleThickness, linerWallThicknessBottom, linerHeightOfBottomThickness;
		public double linerd1, linerh1, linerd2;
		public double linerManufactureReductionRelativeToStump, linerManufactureCollarHeight, linerManufactureGapBetweenModelsAtProximalCollar;
		public double linerManufactureTEC_CollarRadialThickness, linerManufactureTEC_CollarBigModelBevelHeight, linerManufactureTEC_CollarSmallModelRadialAddOn, linerManufactureTEC_CollarSmallModelVerticalAddOn;

		// Sock
		public bool usingSock;
		public double sockCompressionDimensionRatio, sockWallThicknessTop, sockHeightOfTopThickness, sockWallThicknessBottom, sockHeightOfBottomThickness, sockDistalCushion;

		// Distal cup
		public bool usingDistalCup;
		public double distalCupCompressionDimensionRatio, distalCupWallThicknessTop, distalCupHeightOfTopThickness, distalCupWallThicknessBottom, distalCupHeightOfBottomThickness, distalCupDistalCushion;

		public TTSocketBuilderData()
		{
			InitialiseLiner();
			InitialiseSock();
			InitialiseDistalCup();
		}

		/// <summary>No inner liner: zero thicknesses and cushion, no distal plate.</summary>
		public void InitialiseLiner()
		{
			usingInnerLiner = usingIndividualLiner = false;
			linerDistalType = linerMaterial = linerManufactureReferenceFile = "";
			linerDistalCushion = linerWallThicknessTop = linerWallThicknessBottom = 0;
			linerHeightOfTopThickness = linerHeightOfMiddleThickness = linerHeightOfBottomThickness = 0;
			linerCompressionDimensionRatio = 1;
			linerd1 = linerh1 = linerd2 = 0;
			linerManufactureReductionRelativeToStump = linerManufactureCollarHeight = linerManufactureGapBetweenModelsAtProximalCollar = 0;
			linerManufactureTEC_CollarRadialThickness = linerManufactureTEC_CollarBigModelBevelHeight = 0;
			linerManufactureTEC_CollarSmallModelRadialAddOn = linerManufactureTEC_CollarSmallModelVerticalAddOn = 0;
		}

		/// <summary>No sock: zero thicknesses and cushion.</summary>
		public void InitialiseSock()
		{
			usingSock = false;
			sockCompressionDimensionRatio = 1;
			sockWallThicknessTop = sockHeightOfTopThickness = sockWallThicknessBottom = sockHeightOfBottomThickness = sockDistalCushion = 0;
		}

		/// <summary>No distal cup: zero thicknesses and cushion.</summary>
		public void InitialiseDistalCup()
		{
			usingDistalCup = false;
			distalCupCompressionDimensionRatio = 1;
			distalCupWallThicknessTop = distalCupHeightOfTopThickness = distalCupWallThicknessBottom = distalCupHeightOfBottomThickness = distalCupDistalCushion = 0;
		}
	}
}
