using System;
using System.Collections;
using System.Collections.Generic;
using MELTAZA.ELNOREN.Data;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using MELTAZA.ELNOREN.SocketBuilder;
using CPP = MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// Builds the patient's stump from the reference stump and the two photo outlines, and the socket
	/// from the stump, the socket style's device and the job's liner, sock, distal cup, reductions,
	/// stretch, patches and adjustments (the values of <see cref="Data"/>). Models are the
	/// GeoModeller's stacks of sections (distances a, p, m, l from the axis at height z); lengths in mm.
	/// </summary>
	public class TTSocketBuilder : DeviceBuilder
	{
		public const string UnadjustedDeviceName = "UnadjustedDevice";
		public const string ResampledUnadjustedDeviceName = "ResampledUnadjustedDevice";
		private const string Coronal = "ArchivedCoronal", Sagittal = "ArchivedSagittal";
		private const int A = 0, P = 1, M = 2, L = 3;

		public TTSocketBuilderData Data { get; set; }

		/// <summary>Takes the side from the amputation side and the device from the socket style's reference file.</summary>
		public void Initialise()
		{
			Side = (CPP.Side)(int)Data.amputationSide;
			DeviceFile = Data.referenceFile;
		}

		/// <summary>Reads the job's photo overlays into the engine and lists their (custom) patches.</summary>
		public void OverlaysInitialise()
		{
			ReadOverlay(Coronal, Data.anteriorOverlay, Data.patchNamesAnterior);
			ReadOverlay(Sagittal, Data.lateralOverlay, Data.patchNamesLateral);
		}

		/// <summary>
		/// Shapes the working body part to the photo outlines and sets the stump measures: MPT to the
		/// distal end, and the circumferences at MPT and 40 mm above the distal end.
		/// </summary>
		public void StumpModelBuild()
		{
			Morph(WorkingBodyPartName, Outline(Coronal), Outline(Sagittal), Data.preferredViewForLandmarkLevels);
			StumpMeasures(WorkingBodyPartName, Data);
		}

		/// <summary>
		/// Makes the working device from the stump: each section is reduced by the default reductions
		/// (distal at the distal end to proximal at the brim), grown by the compressed liner, sock and
		/// distal cup walls, cut at the height of the device's top and lengthened by the distal cushions and the
		/// default stretch; the device's landmarks are carried over. Keeps this as the unadjusted
		/// device (and a resampled copy), sets the defaults the handles start from, then applies the
		/// patches and the job's adjustments. Each flag tells whether its feature could be made.
		/// </summary>
		public void SocketModelCreate(out bool poplitealPatchOK, out bool medialFlarePatchOK, out bool medialCondylePatchOK, out bool customPatchesOK,
			out bool posteriorContourOK, out bool anteriorContourOK, out bool medialContourOK, out bool lateralContourOK)
		{
			TTSocketBuilderData d = Data;
			double[] liner = { d.linerWallThicknessTop, d.linerWallThicknessBottom, d.linerHeightOfTopThickness, d.linerHeightOfBottomThickness, d.linerDistalCushion, d.linerCompressionDimensionRatio };
			if (d.usingInnerLiner && Array.Exists(liner, v => v < 0 || v >= Constants.OBNOVALUEDOUBLE))
				throw new GeoModellerLinerException("Liner dimensions missing");
			bool plate = Plate();
			if (plate && Array.Exists(new[] { d.linerd1, d.linerh1, d.linerd2 }, v => v <= 0 || v >= Constants.OBNOVALUEDOUBLE))
				throw new GeoModellerLinerException("Liner distal plate dimensions missing");

			GM.Active = WorkingBodyPartName;
			List<Section> stump = GM.GetSections();
			double sM = GM.LandmarkEnquireXYZ(Landmark.MPT).z, sT = GM.LandmarkEnquireXYZ(Landmark.TDE).z, de = stump[0].z;
			GM.Copy(ReferenceDeviceName, WorkingDeviceName);
			GM.Active = WorkingDeviceName;
			List<Section> device = GM.GetSections();
			double dM = GM.LandmarkEnquireXYZ(Landmark.MPT).z, dT = GM.LandmarkEnquireXYZ(Landmark.TDE).z;
			// device heights to stump heights: MPT onto MPT, TDE onto TDE
			Func<double, double> toStump = z => sM + (z - dM) * (sT - sM) / (dT - dM);
			double brim = toStump(device[device.Count - 1].z);
			double cushion = d.linerDistalCushion * d.linerCompressionDimensionRatio + d.sockDistalCushion * d.sockCompressionDimensionRatio
				+ d.distalCupDistalCushion * d.distalCupCompressionDimensionRatio;
			Func<double, double> lengthen = Lengthen(sM, sT, cushion + d.distalLengthStretchDefault);

			List<Section> socket = new List<Section>();
			foreach (Section s in stump)
				if (s.z < brim) socket.Add(s);
			socket.Add(At(stump, brim));
			foreach (Section s in socket)
			{
				double h = s.z - de, t = h / (brim - de);
				double k = 1 - (d.distalReductionPercentageDefault + t * (d.proximalReductionPercentageDefault - d.distalReductionPercentageDefault)) / 100.0;
				double w = Wall(h, d.linerWallThicknessBottom, d.linerHeightOfBottomThickness, d.linerWallThicknessTop, d.linerHeightOfTopThickness) * d.linerCompressionDimensionRatio
					+ Wall(h, d.sockWallThicknessBottom, d.sockHeightOfBottomThickness, d.sockWallThicknessTop, d.sockHeightOfTopThickness) * d.sockCompressionDimensionRatio
					+ Wall(h, d.distalCupWallThicknessBottom, d.distalCupHeightOfBottomThickness, d.distalCupWallThicknessTop, d.distalCupHeightOfTopThickness) * d.distalCupCompressionDimensionRatio;
				s.a = s.a * k + w; s.p = s.p * k + w; s.m = s.m * k + w; s.l = s.l * k + w;
				s.z = lengthen(s.z);
			}
			if (plate)
				Cone(socket, 0, 0, 0);
			GM.SetSections(socket);
			MoveLandmarks(device, socket, z => lengthen(toStump(z)));
			d.proximalMLLevel = GM.LandmarkEnquireXYZ(Landmark.MediolateralDiameterAtTilliauxHeight).z;

			GM.Copy(WorkingDeviceName, UnadjustedDeviceName);
			GM.Copy(WorkingDeviceName, ResampledUnadjustedDeviceName);
			GM.Active = ResampledUnadjustedDeviceName;
			GM.Resample(ResampleOption.Resample_NameSelect, 5, Constants.OBNOVALUEDOUBLE, 10, 10);

			d.MFCBlendZone = d.usingMedialFemoralCondylePatch ? Math.Max(0, (int)(socket[socket.Count - 1].z - d.proximalMLLevel)) : 0;
			medialCondylePatchOK = !d.usingMedialFemoralCondylePatch || d.MFCBlendZone > 0;
			medialFlarePatchOK = !d.usingMedialFlarePatch || HasEdgePatch(Coronal);
			poplitealPatchOK = !d.usingPoplitealPatch || HasEdgePatch(Sagittal);
			Readjust(ref d.MPTtoTDEDefault, ref d.proximalMLDefault, out customPatchesOK, out anteriorContourOK, out posteriorContourOK, out medialContourOK, out lateralContourOK);
		}

		/// <summary>
		/// Applies the patches and the user's adjustments to the working device, which the caller
		/// has reset to an unadjusted copy; first gives back, from that copy, the MPT-to-TDE length
		/// and the proximal ML width the handles start from. Adjustments that would take a wall
		/// through the axis raise a GeoModellerException (RebuildReverse).
		/// </summary>
		public void SocketReadjust(ref int MPTtoTDEDefault, ref int proximalMLDefault)
		{
			bool c, a, p, m, l;
			Readjust(ref MPTtoTDEDefault, ref proximalMLDefault, out c, out a, out p, out m, out l);
		}

		/// <summary>
		/// Builds one body part per historical job, named by bodyParts, from the reference stump and
		/// the job's overlays (read into overlays named after the body part); ok is false when one
		/// can't be built.
		/// </summary>
		public void BuildHistoricalLimbs(ArrayList datas, ArrayList bodyParts, out bool ok)
		{
			ok = true;
			for (int i = 0; i < datas.Count; i++)
			{
				TTSocketBuilderData d = (TTSocketBuilderData)datas[i];
				string name = (string)bodyParts[i];
				try
				{
					ReadOverlay(name + "Coronal", d.anteriorOverlay, null);
					ReadOverlay(name + "Sagittal", d.lateralOverlay, null);
					Morph(name, Outline(name + "Coronal"), Outline(name + "Sagittal"), d.preferredViewForLandmarkLevels);
					StumpMeasures(name, d);
				}
				catch (GeoModellerException) { ok = false; }
				catch (GeoModellerMorphToFotosException) { ok = false; }
			}
		}

		/// <summary>Saves the active model beside the fixed data; the latest version writes three decimal places.</summary>
		public void SaveFile(FileOption fileType, string fileName, SocketBuilderFileVersion version)
		{
			SaveFile(fileType, fileName, 3);
		}

		private void Readjust(ref int lengthDefault, ref int mlDefault, out bool customOK, out bool aOK, out bool pOK, out bool mOK, out bool lOK)
		{
			TTSocketBuilderData d = Data;
			GM.Active = WorkingDeviceName;
			List<Section> old = GM.GetSections(), moved = GM.GetSections(), sec;
			double zM = GM.LandmarkEnquireXYZ(Landmark.MPT).z, zT = GM.LandmarkEnquireXYZ(Landmark.TDE).z, level = d.proximalMLLevel;
			lengthDefault = Convert.ToInt32(Math.Abs(zT - zM));
			mlDefault = Convert.ToInt32(Width(old, level));

			Func<double, double> lengthen = Lengthen(zM, zT, d.distalLengthStretchAdjustment);
			foreach (Section s in moved)
				s.z = lengthen(s.z);
			double de = moved[0].z, top = moved[moved.Count - 1].z;
			Func<double, double> reduction = z => 1 - (d.distalReductionPercentageAdjustment + (z - de) / (top - de) * (d.proximalReductionPercentageAdjustment - d.distalReductionPercentageAdjustment)) / 100.0;
			// the ML scale reaches its full value at the ML level; with the condyle patch the medial
			// wall goes back to its unadjusted width over the blend zone above it. The width at the
			// level is linear in the scale, so two trials give the scale for the required width.
			Func<double, List<Section>> scale = ml => moved.ConvertAll(s =>
			{
				double k = reduction(s.z), wl = Clamp((s.z - de) / (level - de)), wm = wl;
				if (d.usingMedialFemoralCondylePatch && s.z > level)
					wm = d.MFCBlendZone > 0 ? 1 - Clamp((s.z - level) / d.MFCBlendZone) : 0;
				return new Section(s.z, s.a * k, s.p * k, s.m * k * (1 + (ml - 1) * wm), s.l * k * (1 + (ml - 1) * wl));
			});
			sec = scale(1);
			if (d.proximalMLRequired != Constants.OBNOVALUEINT)
			{
				double w1 = Width(sec, level), w2 = Width(scale(2), level);
				sec = scale(1 + (d.proximalMLRequired - w1) / (w2 - w1));
			}
			// a reduction or width that takes a wall through the axis turns the surface inside out
			if (sec.Exists(s => s.a < 0 || s.p < 0 || s.m < 0 || s.l < 0))
				throw new GeoModellerException(GMError.RebuildReverse);
			bool[] ok = Patches(sec, out customOK);
			aOK = ok[A]; pOK = ok[P]; mOK = ok[M]; lOK = ok[L];
			if (Plate())
				Cone(sec, d.linerDistalPlateOffsetX, d.linerDistalPlateOffsetY, d.linerDistalPlateAngle);
			GM.SetSections(sec);
			MoveLandmarks(old, sec, lengthen);
			if (Plate())
				GM.LandmarkSetXYZ(Landmark.lmMARK1, new Vec3D(d.linerDistalPlateOffsetX, d.linerDistalPlateOffsetY, de));
			if (d.usingMedialFemoralCondylePatch)
				GM.PolylineSet("mfcBoundary", Ring(At(sec, Math.Min(top, level + d.MFCBlendZone)), M));
		}

		/// <summary>
		/// Adds the overlay patches as smooth bumps of their radial height: the coronal edge patch
		/// (medial flare) on the medial wall, the sagittal one (popliteal) on the posterior wall, and
		/// the custom patches on the surface the photo faces (anterior, lateral). A wall that would
		/// reach the axis keeps its shape and its flag is false; a patch outside the socket sets customOK false.
		/// </summary>
		private bool[] Patches(List<Section> sec, out bool customOK)
		{
			TTSocketBuilderData d = Data;
			double[,] add = new double[sec.Count, 4];
			double lo, hi;
			bool ok = true;
			string was = GM.OVActive;
			foreach (string overlay in new[] { Coronal, Sagittal })
			{
				bool coronal = overlay == Coronal;
				GM.OVActive = overlay;
				if ((coronal ? d.usingMedialFlarePatch : d.usingPoplitealPatch) && GM.OVEdgePatchExists())
				{
					GM.OVEdgePatchGetZRange(out lo, out hi);
					Bump(sec, add, coronal ? M : P, lo, hi, GM.OVEdgePatchRadialHt, coronal ? "mf" : "popliteal");
				}
				foreach (string name in coronal ? d.patchNamesAnterior : d.patchNamesLateral)
				{
					GM.OVPatchGetZRange(name, out lo, out hi);
					ok &= Bump(sec, add, coronal ? A : L, lo, hi, GM.OVPatchGetRadialHeight(name), name);
				}
			}
			GM.OVActive = was;
			customOK = ok;
			bool[] result = new bool[4];
			for (int j = 0; j < 4; j++)
			{
				result[j] = true;
				for (int i = 0; i < sec.Count; i++)
					result[j] &= R(sec[i], j) + add[i, j] > 0;
				for (int i = 0; i < sec.Count && result[j]; i++)
					SetR(sec[i], j, R(sec[i], j) + add[i, j]);
			}
			return result;
		}

		private bool Bump(List<Section> sec, double[,] add, int wall, double lo, double hi, double height, string name)
		{
			if (hi <= lo || lo < sec[0].z || hi > sec[sec.Count - 1].z)
				return false;
			List<Vec3D> plateau = new List<Vec3D>();
			for (int i = 0; i < sec.Count; i++)
				if (sec[i].z > lo && sec[i].z < hi)
				{
					add[i, wall] += height * Math.Sin(Math.PI * (sec[i].z - lo) / (hi - lo));
					plateau.Add(Point(sec[i], wall, 0, R(sec[i], wall) + add[i, wall]));
				}
			List<Vec3D> boundary = Ring(At(sec, lo), wall);
			boundary.AddRange(Ring(At(sec, hi), wall));
			GM.PolylineSet(name.ToLower() + "plateau", plateau);
			GM.PolylineSet(name.ToLower() + "boundary", boundary);
			return true;
		}

		/// <summary>
		/// Gives the distal sections room for the liner's distal plate cone (diameter d1 at the
		/// distal end to d2 at height h1), its axis at the plate offset and tilted about x by the angle.
		/// </summary>
		private void Cone(List<Section> sec, double offsetX, double offsetY, double angle)
		{
			TTSocketBuilderData d = Data;
			double de = sec[0].z;
			foreach (Section s in sec)
			{
				double h = s.z - de;
				if (h > d.linerh1)
					continue;
				double r = (d.linerd1 + (d.linerd2 - d.linerd1) * h / d.linerh1) / 2, y = offsetY + h * Math.Tan(angle * Math.PI / 180);
				s.a = Math.Max(s.a, r + offsetX); s.p = Math.Max(s.p, r - offsetX);
				s.l = Math.Max(s.l, r + y); s.m = Math.Max(s.m, r - y);
			}
		}

		/// <summary>
		/// Makes the model `name` from the reference stump: its height range is stretched onto the
		/// preferred outline's (up to the lower top of the two outlines), and at each section the
		/// m/l distances follow the coronal outline and a/p the sagittal one; landmarks move with it.
		/// </summary>
		private void Morph(string name, List<OutlinePoint> coronal, List<OutlinePoint> sagittal, Direction preferred)
		{
			foreach (List<OutlinePoint> o in new[] { coronal, sagittal })
			{
				if (o.Count < 3)
					throw new GeoModellerMorphToFotosException(GeoModellerMorphToFotosException.CannotFindExtents);
				if (o.Exists(q => q.edge1 <= 0 || q.edge2 <= 0))
					throw new GeoModellerMorphToFotosException(GeoModellerMorphToFotosException.EccentricModelShape);
			}
			List<OutlinePoint> pref = preferred == Direction.Anterior ? coronal : sagittal, other = pref == coronal ? sagittal : coronal;
			double z0 = pref[0].z, z1 = Math.Min(pref[pref.Count - 1].z, other[other.Count - 1].z);
			if (z1 <= z0 || other[0].z >= z1)
				throw new GeoModellerMorphToFotosException(GeoModellerMorphToFotosException.CannotFindExtents);
			string was = GM.Active;
			GM.Copy(ReferenceBodyPartName, name);
			GM.Active = name;
			List<Section> old = GM.GetSections(), sec = new List<Section>();
			double r0 = old[0].z, k = (z1 - z0) / (old[old.Count - 1].z - r0);
			// the stump may be half to twice as long as the reference stump
			if (k < 0.5)
				throw new GeoModellerMorphToFotosException(GeoModellerMorphToFotosException.DistalStumpLengthTooShort);
			if (k > 2)
				throw new GeoModellerMorphToFotosException(GeoModellerMorphToFotosException.DistalStumpLengthTooLong);
			Func<double, double> map = z => z0 + (z - r0) * k;
			foreach (Section s in old)
			{
				double z = map(s.z);
				OutlinePoint c = Edge(coronal, z), g = Edge(sagittal, z);
				sec.Add(new Section(z, g.edge1, g.edge2, c.edge1, c.edge2));
			}
			GM.SetSections(sec);
			MoveLandmarks(old, sec, map);
			GM.Active = was;
		}

		private void StumpMeasures(string name, TTSocketBuilderData d)
		{
			string was = GM.Active;
			GM.Active = name;
			List<Section> s = GM.GetSections();
			double de = s[0].z, mpt = GM.LandmarkEnquireXYZ(Landmark.MPT).z;
			d.EasySelectStumpCalculatedMPTtoDE = mpt - de;
			d.EasySelectStumpCalculatedMPTCirc = GM.EnquireDimensionsAtZ(mpt).circ;
			d.EasySelectStumpCalculatedDistalCirc = GM.EnquireDimensionsAtZ(Math.Min(de + 40, s[s.Count - 1].z)).circ;
			GM.Active = was;
		}

		/// <summary>Moves every landmark of the active model to map(z), scaling x and y as the surface moved there.</summary>
		private void MoveLandmarks(List<Section> old, List<Section> now, Func<double, double> map)
		{
			foreach (Landmark lm in Enum.GetValues(typeof(Landmark)))
				if (lm != Landmark.None && GM.LandmarkExists(lm))
				{
					Vec3D v = GM.LandmarkEnquireXYZ(lm);
					Section o = At(old, v.z), n = At(now, map(v.z));
					GM.LandmarkSetXYZ(lm, new Vec3D(v.x * Ratio(v.x >= 0 ? n.a : n.p, v.x >= 0 ? o.a : o.p),
						v.y * Ratio(v.y >= 0 ? n.l : n.m, v.y >= 0 ? o.l : o.m), map(v.z)));
				}
		}

		/// <summary>
		/// Lengthens a model by `add` between the landmark heights z1 and z2 (the MPT-to-TDE length
		/// grows by add); what lies below both moves down by add, what lies above stays.
		/// </summary>
		private static Func<double, double> Lengthen(double z1, double z2, double add)
		{
			double lo = Math.Min(z1, z2), hi = Math.Max(z1, z2), f = (hi - lo + add) / (hi - lo);
			return z => z >= hi ? z : z >= lo ? hi - (hi - z) * f : z - add;
		}

		private void ReadOverlay(string overlay, string text, ArrayList patchNames)
		{
			string was = GM.OVActive;
			GM.OVActive = overlay;
			GM.OVReadString(text);
			if (patchNames != null)
			{
				patchNames.Clear();
				patchNames.AddRange(GM.OVPatchNames());
			}
			GM.OVActive = was;
		}

		private List<OutlinePoint> Outline(string overlay)
		{
			string was = GM.OVActive;
			GM.OVActive = overlay;
			List<OutlinePoint> o = GM.OVGetOutline();
			GM.OVActive = was;
			return o;
		}

		private bool HasEdgePatch(string overlay)
		{
			string was = GM.OVActive;
			GM.OVActive = overlay;
			bool exists = GM.OVEdgePatchExists();
			GM.OVActive = was;
			return exists;
		}

		private bool Plate()
		{
			return Data.usingInnerLiner && Data.linerDistalType == "FIXEDPLATEWITHCONE";
		}

		/// <summary>Wall thickness at height h above the distal end: bottom up to hb, top from ht, linear between.</summary>
		private static double Wall(double h, double bottom, double hb, double top, double ht)
		{
			return h <= hb ? bottom : h >= ht ? top : bottom + (top - bottom) * (h - hb) / (ht - hb);
		}

		/// <summary>The section at z, interpolated; the end sections beyond the model.</summary>
		private static Section At(List<Section> s, double z)
		{
			int i = 1;
			while (i < s.Count - 1 && s[i].z < z) i++;
			Section lo = s[i - 1], hi = s[i];
			double t = Clamp(hi.z == lo.z ? 0 : (z - lo.z) / (hi.z - lo.z));
			return new Section(z, lo.a + t * (hi.a - lo.a), lo.p + t * (hi.p - lo.p), lo.m + t * (hi.m - lo.m), lo.l + t * (hi.l - lo.l));
		}

		private static OutlinePoint Edge(List<OutlinePoint> o, double z)
		{
			int i = 1;
			while (i < o.Count - 1 && o[i].z < z) i++;
			OutlinePoint lo = o[i - 1], hi = o[i];
			double t = Clamp(hi.z == lo.z ? 0 : (z - lo.z) / (hi.z - lo.z));
			return new OutlinePoint(z, lo.edge1 + t * (hi.edge1 - lo.edge1), lo.edge2 + t * (hi.edge2 - lo.edge2));
		}

		/// <summary>Half a ring around the wall's direction (from -90 to +90 degrees) on the section's surface.</summary>
		private static List<Vec3D> Ring(Section s, int wall)
		{
			List<Vec3D> r = new List<Vec3D>();
			for (int deg = -90; deg <= 90; deg += 30)
				r.Add(Point(s, wall, deg, 0));
			return r;
		}

		/// <summary>The surface point of the section at `deg` from the wall's direction (radius r, or the section's).</summary>
		private static Vec3D Point(Section s, int wall, int deg, double r)
		{
			double angle = (wall == A ? 0 : wall == L ? 90 : wall == P ? 180 : 270) + deg, c = Math.Cos(angle * Math.PI / 180), n = Math.Sin(angle * Math.PI / 180);
			if (r <= 0)
				r = Math.Sqrt(Math.Pow(c * (c >= 0 ? s.a : s.p), 2) + Math.Pow(n * (n >= 0 ? s.l : s.m), 2));
			return new Vec3D(r * c, r * n, s.z);
		}

		private static double R(Section s, int wall) { return wall == A ? s.a : wall == P ? s.p : wall == M ? s.m : s.l; }

		private static void SetR(Section s, int wall, double v)
		{
			if (wall == A) s.a = v; else if (wall == P) s.p = v; else if (wall == M) s.m = v; else s.l = v;
		}

		private static double Width(List<Section> s, double z)
		{
			Section w = At(s, z);
			return w.m + w.l;
		}

		private static double Ratio(double now, double old) { return old > 0 ? now / old : 1; }

		private static double Clamp(double t) { return Math.Max(0, Math.Min(1, t)); }
	}
}
