/*
 * Builds stump and socket models with TTSocketBuilder from job data and photo outline strings,
 * then checks the geometry by reading sections and landmarks back from the modeller. Build runs
 * the steps in a fixed order: initialise, start the modeller, create the reference and working
 * body part and device, initialise overlays, build the stump and create the socket. Tests compare
 * the named models WorkingBodyPart, WorkingDevice and UnadjustedDevice, rerun SocketReadjust on a
 * restored device, check reported failures and exceptions, and build historical limbs. Each Build
 * makes a new GeoModeller, so models from separate builds never mix.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MELTAZA.ELNOREN;
using MELTAZA.ELNOREN.Data;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using MELTAZA.ELNOREN.Tools;
using Xunit;

/// <summary>Stump and socket models from the job's data, on the GeoModeller stand-in with the shipped fixed data.</summary>
public class TTSocketBuilderTests
{
	/// <summary>
	/// Build points the builder at this folder under the test output directory.
	/// </summary>
	static readonly string FixedData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Editors", "TTViewEditor", "FixedData");

	// Photo outlines: coronal edges are medial/lateral, sagittal edges anterior/posterior (z 0 to 150, as the reference stump).
	const string Coronal = "outline 0 10 10;outline 20 30 28;outline 60 40 37;outline 100 44 41;outline 150 50 46";
	/// <summary>
	/// Each entry is outline, z, then two edges; at z 60 the coronal pair gives medial 40 and
	/// lateral 37 and the sagittal pair anterior 36 and posterior 41, the stump section the first
	/// test expects.
	/// </summary>
	const string Sagittal = "outline 0 9 11;outline 20 27 31;outline 60 36 41;outline 100 40 46;outline 150 44 52";
	/// <summary>
	/// Patch entries add a name, a z span and a final amount after the outlines; edge patches have
	/// no name.
	/// </summary>
	const string CoronalPatches = Coronal + ";patch A1 60 90 3;edgepatch 100 140 4";
	const string SagittalPatches = Sagittal + ";patch L1 40 80 2;edgepatch 110 145 5";

	static TTSocketBuilderData Job(string anterior, string lateral)
	{
		// A left-side PTS job against reference 229; tests set liner, reduction and patch fields
		// on the returned object before building.
		return new TTSocketBuilderData { socketStyle = "PTS", referenceFile = "229", amputationSide = MELTAZA.ELNOREN.Side.Left, anteriorOverlay = anterior, lateralOverlay = lateral };
	}

	/// <summary>Builds as TTViewEditor.StumpAndSocketBuild does; flags are popliteal, medial flare, condyle, custom, posterior, anterior, medial, lateral.</summary>
	static TTSocketBuilder Build(TTSocketBuilderData data, out bool[] flags)
	{
		TTSocketBuilder b = new TTSocketBuilder { GM = new GeoModeller(), Data = data, FixedDataPath = FixedData };
		b.Initialise();
		b.StartGeoModeller(true);
		b.BodyPartReferenceAndWorkingCreate("TTReferenceStump.ob3");
		b.DeviceReferenceAndWorkingCreate(true, 10d, 10d);
		b.OverlaysInitialise();
		b.StumpModelBuild();
		flags = new bool[8];
		// Socket creation comes last; the builder is returned so tests can read both GM and the
		// Data it filled with computed defaults.
		b.SocketModelCreate(out flags[0], out flags[1], out flags[2], out flags[3], out flags[4], out flags[5], out flags[6], out flags[7]);
		return b;
	}

	static Section At(GeoModeller gm, string model, double z)
	{
		gm.Active = model;
		SectionMeasurements s = gm.EnquireDimensionsAtZ(z);
		// Negates the posterior and medial silhouette values so all four come out as positive
		// distances, matching the 41 and 40 the stump test expects.
		return new Section(z, s.sil.asection, -s.sil.psection, -s.sil.m, s.sil.l);
	}

	/// <summary>
	/// The z distance between the TDE and MPT landmarks, which stretch and cushion lengthen in the
	/// tests below.
	/// </summary>
	static double Length(GeoModeller gm) { return gm.LandmarkEnquireXYZ(Landmark.TDE).z - gm.LandmarkEnquireXYZ(Landmark.MPT).z; }

	[Fact]
	public void StumpFollowsOutlinesAndSocketFollowsStumpLinerStretchAndReductions()
	{
		bool[] flags;
		TTSocketBuilderData d = Job(Coronal, Sagittal);
		d.distalLengthStretchDefault = 18;
		d.usingInnerLiner = true;
		d.linerWallThicknessTop = d.linerWallThicknessBottom = 4;
		d.linerDistalCushion = 6;
		d.linerCompressionDimensionRatio = 0.5;
		TTSocketBuilder b = Build(d, out flags);
		GeoModeller gm = b.GM;
		Assert.All(flags, Assert.True);

		Section stump = At(gm, "WorkingBodyPart", 60);
		Assert.Equal(new[] { 36.0, 41, 40, 37 }, new[] { stump.a, stump.p, stump.m, stump.l });
		// The stump build writes the MPT height and the circumference at z 40 back into the job
		// data.
		Assert.Equal(gm.LandmarkEnquireXYZ(Landmark.MPT).z, d.EasySelectStumpCalculatedMPTtoDE);
		Assert.Equal(gm.EnquireDimensionsAtZ(40).circ, d.EasySelectStumpCalculatedDistalCirc);
		double stumpLength = Length(gm);

		// Above TDE the socket is the stump plus the compressed liner (4 x 0.5); the cushion (6 x 0.5) and stretch lengthen it.
		stump = At(gm, "WorkingBodyPart", 145);
		Section socket = At(gm, "WorkingDevice", 145);
		Assert.Equal(stump.m + 2, socket.m, 6);
		Assert.Equal(stump.a + 2, socket.a, 6);
		Assert.Equal(stumpLength + 18 + 3, Length(gm), 6);
		// The device length and the width at proximalMLLevel are stored back as rounded integer
		// defaults.
		Assert.Equal(Convert.ToInt32(Length(gm)), d.MPTtoTDEDefault);
		Section ml = At(gm, "WorkingDevice", d.proximalMLLevel);
		Assert.Equal(Convert.ToInt32(ml.m + ml.l), d.proximalMLDefault);
		// Both the unadjusted device and its resampled copy are kept; the readjust test copies
		// UnadjustedDevice over WorkingDevice.
		Assert.True(gm.Exists("UnadjustedDevice") && gm.Exists("ResampledUnadjustedDevice"));

		// A bigger reduction gives a smaller socket.
		d = Job(Coronal, Sagittal);
		d.proximalReductionPercentageDefault = 5;
		d.distalReductionPercentageDefault = 6;
		int ml5 = Build(d, out flags).Data.proximalMLDefault;
		d = Job(Coronal, Sagittal);
		d.proximalReductionPercentageDefault = 10;
		d.distalReductionPercentageDefault = 12;
		GeoModeller gm10 = Build(d, out flags).GM;
		// Doubling both reductions narrows the proximal width, and at z 30 the device's anterior
		// falls more than 10% inside the stump's.
		Assert.True(d.proximalMLDefault < ml5);
		Assert.True(At(gm10, "WorkingDevice", 30).a < At(gm10, "WorkingBodyPart", 30).a * 0.9);
	}

	[Fact]
	public void ReadjustingChangesTheWorkingDeviceWhereItShould()
	{
		bool[] flags;
		TTSocketBuilderData d = Job(Coronal, Sagittal);
		d.usingMedialFemoralCondylePatch = true;
		d.usingInnerLiner = true;
		d.linerDistalType = "FIXEDPLATEWITHCONE";
		d.linerd1 = 20; d.linerh1 = 10; d.linerd2 = 30;
		TTSocketBuilder b = Build(d, out flags);
		GeoModeller gm = b.GM;
		// Defaults from the first build; every readjust must hand them back unchanged through its
		// ref arguments.
		int length = d.MPTtoTDEDefault, width = d.proximalMLDefault, zone = d.MFCBlendZone;
		// Resets every adjustment to neutral, applies one change and restores WorkingDevice from
		// UnadjustedDevice so changes do not accumulate, then readjusts and returns the working
		// sections.
		Func<Action, List<Section>> readjust = change =>
		{
			d.proximalMLRequired = 10001;
			d.proximalReductionPercentageAdjustment = d.distalReductionPercentageAdjustment = d.distalLengthStretchAdjustment = d.linerDistalPlateOffsetX = 0;
			d.MFCBlendZone = zone;
			change();
			gm.Copy("UnadjustedDevice", "WorkingDevice");
			int l = 0, w = 0;
			b.SocketReadjust(ref l, ref w);
			Assert.Equal(new[] { length, width }, new[] { l, w });
			gm.Active = "WorkingDevice";
			return gm.GetSections();
		};
		gm.Active = "UnadjustedDevice";
		List<Section> unadjusted = gm.GetSections();
		double level = d.proximalMLLevel, top = unadjusted.Last().z;
		Func<List<Section>, IEnumerable<double>> flat = s => s.SelectMany(q => new[] { q.z, q.a, q.p, q.m, q.l });

		// With 10001 as the required ML width and zero adjustments, readjusting must reproduce
		// every section, count included, to six decimals.
		double[] same = flat(readjust(() => { })).ToArray(), before = flat(unadjusted).ToArray();
		Assert.Equal(before.Length, same.Length);
		for (int i = 0; i < same.Length; i++)
			Assert.Equal(before[i], same[i], 6);

		readjust(() => d.proximalMLRequired = width - 9);
		Section s = At(gm, "WorkingDevice", level);
		Assert.Equal(width - 9, s.m + s.l, 6);
		// The condyle blend zone: from the ML level plus the zone up the medial wall is back to its unadjusted width.
		readjust(() => { d.proximalMLRequired = width - 9; d.MFCBlendZone = zone / 2; });
		double z = unadjusted.First(q => q.z >= level + zone / 2).z;
		Assert.Equal(At(gm, "UnadjustedDevice", z).m, At(gm, "WorkingDevice", z).m, 6);
		Assert.True(At(gm, "WorkingDevice", z).l < At(gm, "UnadjustedDevice", z).l);

		List<Section> r = readjust(() => d.proximalReductionPercentageAdjustment = 4);
		// The proximal reduction is full at the top section (4% leaves 0.96 of a) and zero at the
		// bottom.
		Assert.Equal(unadjusted.Last().a * 0.96, r.Last().a, 6);
		Assert.Equal(unadjusted[0].a, r[0].a, 6);
		r = readjust(() => d.distalReductionPercentageAdjustment = 4);
		// The distal reduction tapers linearly from full at the bottom to none at the top; a
		// section halfway up shrinks by 2% for an adjustment of 4.
		Assert.Equal(unadjusted[5].p * (1 - 0.04 * (1 - (unadjusted[5].z - unadjusted[0].z) / (top - unadjusted[0].z))), r[5].p, 6);
		Assert.Equal(unadjusted.Last().p, r.Last().p, 6);

		r = readjust(() => d.distalLengthStretchAdjustment = 12);
		Assert.Equal(length + 12, Length(gm), 6);
		// The stretch adds 12 to the length by moving the bottom section 12 lower.
		Assert.Equal(unadjusted[0].z - 12, r[0].z, 6);

		readjust(() => d.linerDistalPlateOffsetX = 14);
		// A plate offset of 14 moves lmMARK1 to x 14, and the bottom anterior reaches at least 10
		// + 14.
		Assert.Equal(14, gm.LandmarkEnquireXYZ(Landmark.lmMARK1).x);
		Assert.True(At(gm, "WorkingDevice", unadjusted[0].z).a >= 10 + 14);
	}

	[Fact]
	public void MissingPatchesAndUnusableOutlinesOrLinerAreReported()
	{
		bool[] flags;
		// No popliteal (sagittal edge) patch: that flag alone clears and the rest is built with its patches.
		TTSocketBuilderData d = Job(CoronalPatches, Sagittal + ";patch L1 40 80 -500");
		d.usingPoplitealPatch = d.usingMedialFlarePatch = true;
		TTSocketBuilder b = Build(d, out flags);
		Assert.Equal(new[] { false, true, true, true, true, true, true, false }, flags);
		Assert.Equal(new[] { "A1" }, d.patchNamesAnterior.Cast<string>());
		// The medial flare and the anterior patch are added; the lateral patch would cut through the axis, so it is left out.
		Assert.True(At(b.GM, "WorkingDevice", 120).m > At(b.GM, "UnadjustedDevice", 120).m);
		Assert.True(At(b.GM, "WorkingDevice", 75).a > At(b.GM, "UnadjustedDevice", 75).a);
		Assert.Equal(At(b.GM, "UnadjustedDevice", 60).l, At(b.GM, "WorkingDevice", 60).l, 6);

		// L2 spans z 100 to 400, beyond the outlines' top at 150, and the custom flag (fourth)
		// clears.
		d = Job(CoronalPatches, SagittalPatches + ";patch L2 100 400 2");
		Build(d, out flags);
		Assert.False(flags[3]);

		// Outlines ending at z 50 instead of 150 make the build throw with the
		// DistalStumpLengthTooShort message.
		d = Job("outline 0 10 10;outline 30 30 28;outline 50 40 37", Sagittal);
		GeoModellerMorphToFotosException e = Assert.Throws<GeoModellerMorphToFotosException>(() => Build(d, out flags));
		Assert.Equal(GeoModellerMorphToFotosException.DistalStumpLengthTooShort, e.Message);

		d = Job(Coronal, Sagittal);
		d.usingInnerLiner = true;
		// A wall thickness of 10001 makes the build throw GeoModellerLinerException.
		d.linerWallThicknessTop = 10001;
		Assert.Throws<GeoModellerLinerException>(() => Build(d, out flags));
	}

	[Fact]
	public void HistoricalLimbsAreBuiltFromTheirOwnOverlays()
	{
		bool[] flags;
		TTSocketBuilder b = Build(Job(Coronal, Sagittal), out flags);
		// Widens only the z 60 coronal entry by 8 per side, so the second limb measures 48
		// medially where the first measures 40 and gets a larger distal circumference.
		string wider = Coronal.Replace("outline 60 40 37", "outline 60 48 45");
		ArrayList datas = new ArrayList { Job(Coronal, Sagittal), Job(wider, Sagittal) };
		ArrayList names = new ArrayList { "HistoricalLimb0BodyPart", "HistoricalLimb1BodyPart" };
		bool ok;
		// Each data entry is built into the model named at the same index and gets its distal
		// circumference written back.
		b.BuildHistoricalLimbs(datas, names, out ok);
		Assert.True(ok);
		Assert.Equal(40, At(b.GM, "HistoricalLimb0BodyPart", 60).m, 6);
		Assert.Equal(48, At(b.GM, "HistoricalLimb1BodyPart", 60).m, 6);
		Assert.True(((TTSocketBuilderData)datas[1]).EasySelectStumpCalculatedDistalCirc > ((TTSocketBuilderData)datas[0]).EasySelectStumpCalculatedDistalCirc);

		// An outline with a single edge value makes the whole call report failure through ok.
		datas.Add(Job("outline 0 10", Sagittal));
		names.Add("HistoricalLimb2BodyPart");
		b.BuildHistoricalLimbs(datas, names, out ok);
		Assert.False(ok);
	}
}
