// Stand-in for the control of the 3D modelling engine (GeoModeller, another product). A plain stand-in:
// no renderer and no real carving; it holds named models (sections ordered by z, landmarks, side) and
// named photo overlays, computes every answer from them and paints the active model's outline.
namespace MELTAZA.ELNOREN.Forms.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

	/// <summary>A named model: horizontal sections ordered by z, a landmark table and a side.</summary>
	internal class GMModel
	{
		public List<Section> Sections = new List<Section>();
		public Dictionary<Landmark, Vec3D> Landmarks = new Dictionary<Landmark, Vec3D>();
		public Side Side;

		public GMModel Clone()
		{
			GMModel c = new GMModel { Side = Side };
			foreach (Section s in Sections) c.Sections.Add(new Section(s.z, s.a, s.p, s.m, s.l));
			foreach (KeyValuePair<Landmark, Vec3D> kv in Landmarks) c.Landmarks[kv.Key] = new Vec3D(kv.Value.x, kv.Value.y, kv.Value.z);
			return c;
		}

		/// <summary>The section interpolated at z, or null outside the model.</summary>
		public Section At(double z)
		{
			List<Section> s = Sections;
			if (s.Count == 0 || z < s[0].z || z > s[s.Count - 1].z) return null;
			int i = 1;
			while (i < s.Count - 1 && s[i].z < z) i++;
			Section lo = s[i - 1], hi = s[Math.Min(i, s.Count - 1)];
			double t = hi.z == lo.z ? 0 : (z - lo.z) / (hi.z - lo.z);
			return new Section(z, lo.a + t * (hi.a - lo.a), lo.p + t * (hi.p - lo.p), lo.m + t * (hi.m - lo.m), lo.l + t * (hi.l - lo.l));
		}

		/// <summary>Area of the four quarter ellipses.</summary>
		public static double Area(Section s) { return Math.PI / 4 * (s.a * s.l + s.l * s.p + s.p * s.m + s.m * s.a); }

		/// <summary>Perimeter of the four quarter ellipses (Ramanujan).</summary>
		public static double Circ(Section s)
		{
			Func<double, double, double> q = (u, v) => Math.PI * (3 * (u + v) - Math.Sqrt((3 * u + v) * (u + 3 * v))) / 4;
			return q(s.a, s.l) + q(s.l, s.p) + q(s.p, s.m) + q(s.m, s.a);
		}
	}

	/// <summary>A photo overlay: the outline of the two photo edges and the patches drawn on it.</summary>
	internal class GMOverlay
	{
		public List<OutlinePoint> Outline = new List<OutlinePoint>();
		public List<GMPatch> Patches = new List<GMPatch>();
		public GMPatch Edge;
	}

	internal class GMPatch
	{
		public string Name;
		public double ZLow, ZHigh, Height, Default;
	}

	/// <summary>The control of the 3D modelling engine.</summary>
	public partial class GeoModeller : UserControl
	{
		public delegate void TrackingGMDataChangedEventHandler(object sender, TrackingGMDataChangedEventArgs e);

		/// <summary>Raised when the mouse moves over the active model, with the section at that height.</summary>
		public event TrackingGMDataChangedEventHandler TrackingGMDataChangedEvent;

		private const double NoValue = 10001;
		private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
		private readonly Dictionary<string, GMModel> models = new Dictionary<string, GMModel>();
		private readonly Dictionary<string, GMOverlay> overlays = new Dictionary<string, GMOverlay>();
		private readonly Dictionary<string, List<Vec3D>> polylines = new Dictionary<string, List<Vec3D>>();
		private readonly HashSet<string> visiblePolylines = new HashSet<string>();
		private readonly Dictionary<string, double> addedModels = new Dictionary<string, double>();
		private readonly Dictionary<int, Color> colours = new Dictionary<int, Color>();
		private GCHandle modelHandle;
		private bool started, displayAboveTrimSpline = true;
		private MELTAZA.ELNOREN.Direction camera = MELTAZA.ELNOREN.Direction.Anterior;
		private double zoom = 1, zHeightAdjustment = NoValue, scale = 1, hc, vc;
		private int surfaceAppearance, trackMode, reductionLines, reductionLineType;
		private MouseMode lButtonMode;

		public GeoModeller()
		{
			Active = "";
			OVActive = "";
			DoubleBuffered = true;
		}

		public string Active { get; set; }
		public string OVActive { get; set; }
		public string FMActive { get; set; }
		public bool DisplayGLWarnings { get; set; }
		public bool HardwareAcceleration { get; set; }
		public Landmark HighlightLandmarks { get; set; }
		public int ViewSelection { get; set; }

		/// <summary>The side of the model last read or mirrored.</summary>
		public Side ShapeSide { get; set; }

		/// <summary>Radial height of the active overlay's edge patch.</summary>
		public double OVEdgePatchRadialHt
		{
			get { return OVEdge().Height; }
			set { if (!string.IsNullOrEmpty(OVActive)) OVEdge().Height = value; }
		}

		/// <summary>Starts the engine. No licence server stands behind the stand-in, so no password is checked.</summary>
		public void Start(bool usingGraphics, string password)
		{
			started = true;
			Invalidate();
		}

		public void InitialiseGeoModels() { models.Clear(); addedModels.Clear(); }

		/// <summary>The stand-in holds no photo models.</summary>
		public void InitialiseFotoModels() { }

		public void InitialiseOverlays() { overlays.Clear(); }

		// ---- contents ----

		internal GMModel M() { return Model(Active); }

		internal GMModel Model(string name)
		{
			GMModel m;
			if (name == null || !models.TryGetValue(name, out m)) throw new GeoModellerException(GMError.ModelNotFound);
			return m;
		}

		/// <summary>Creates an empty model (replacing one of that name).</summary>
		public void Create(string name) { models[name] = new GMModel(); }

		public void Copy(string from, string to) { models[to] = Model(from).Clone(); }

		public void Delete(string name) { models.Remove(name); addedModels.Remove(name); }

		public bool Exists(string name) { return name != null && models.ContainsKey(name); }

		public IntPtr GetActiveModelPtr()
		{
			if (modelHandle.IsAllocated) modelHandle.Free();
			modelHandle = GCHandle.Alloc(M());
			return GCHandle.ToIntPtr(modelHandle);
		}

		/// <summary>Fills the active model with a copy of the model that ptr (from GetActiveModelPtr) points at.</summary>
		public void SetActiveModelPtr(IntPtr ptr)
		{
			M();
			if (ptr == IntPtr.Zero) throw new GeoModellerException(GMError.ModelNotFound);
			models[Active] = ((GMModel)GCHandle.FromIntPtr(ptr).Target).Clone();
		}

		/// <summary>Reads a plain-text .ob3 file (side, landmark and section records) into the active model.</summary>
		public void OpenFile(FileOption option, string fileName)
		{
			GMModel m = M();
			if (!File.Exists(fileName)) throw new GeoModellerException(GMError.FileNotFound);
			GMModel r = new GMModel();
			foreach (string line in File.ReadAllLines(fileName))
			{
				string[] t = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (t.Length == 0) continue;
				try
				{
					if (t[0] == "side") r.Side = (Side)Enum.Parse(typeof(Side), t[1]);
					else if (t[0] == "landmark") r.Landmarks[(Landmark)Enum.Parse(typeof(Landmark), t[1])] = new Vec3D(D(t[2]), D(t[3]), D(t[4]));
					else if (t[0] == "section") r.Sections.Add(new Section(D(t[1]), D(t[2]), D(t[3]), D(t[4]), D(t[5])));
					else throw new FormatException(line);
				}
				catch (Exception) { throw new GeoModellerException(GMError.FileUnreadable); }
			}
			m.Side = ShapeSide = r.Side;
			m.Landmarks = r.Landmarks;
			SetSections(r.Sections);
		}

		/// <summary>Writes the active model: a .prf as "z radius" rows (mean radius), anything else as .ob3.</summary>
		public void SaveFile(FileOption option, string fileName, int decimalPlaces)
		{
			GMModel m = M();
			string f = "F" + decimalPlaces;
			List<string> lines = new List<string>();
			if (option == FileOption.foOpenRoughViveIndividualLinerToolpathPrf)
				lines.AddRange(m.Sections.Select(s => s.z.ToString(f, Inv) + " " + ((s.a + s.p + s.m + s.l) / 4).ToString(f, Inv)));
			else
			{
				lines.Add("side " + m.Side);
				lines.AddRange(m.Landmarks.Select(kv => "landmark " + kv.Key + " " + kv.Value.x.ToString(f, Inv) + " " + kv.Value.y.ToString(f, Inv) + " " + kv.Value.z.ToString(f, Inv)));
				lines.AddRange(m.Sections.Select(s => "section " + string.Join(" ", new[] { s.z, s.a, s.p, s.m, s.l }.Select(d => d.ToString(f, Inv)))));
			}
			File.WriteAllLines(fileName, lines);
		}

		/// <summary>A copy of the active model's sections, ordered by z.</summary>
		public List<Section> GetSections() { return M().Sections.Select(s => new Section(s.z, s.a, s.p, s.m, s.l)).ToList(); }

		/// <summary>Replaces the active model's sections (copied and sorted by z).</summary>
		public void SetSections(List<Section> sections)
		{
			M().Sections = sections.Select(s => new Section(s.z, s.a, s.p, s.m, s.l)).OrderBy(s => s.z).ToList();
		}

		// ---- measures ----

		public Vec3D LandmarkEnquireXYZ(Landmark landmark)
		{
			Vec3D v;
			if (!M().Landmarks.TryGetValue(landmark, out v)) throw new GeoModellerException(GMError.LandmarkNotFound);
			return new Vec3D(v.x, v.y, v.z);
		}

		public void LandmarkSetXYZ(Landmark landmark, Vec3D position) { M().Landmarks[landmark] = new Vec3D(position.x, position.y, position.z); }

		/// <summary>The section at z, interpolated; outside the model it is not closed and measures 0.</summary>
		public SectionMeasurements EnquireDimensionsAtZ(double z)
		{
			Section s = M().At(z);
			SectionMeasurements r = new SectionMeasurements();
			r.centroid.z = z;
			if (s == null) return r;
			r.closed = true;
			r.sil.m = r.sil.msection = -s.m;
			r.sil.l = r.sil.lsection = s.l;
			r.sil.asection = s.a;
			r.sil.psection = -s.p;
			r.circ = GMModel.Circ(s);
			r.centroid.x = (s.a - s.p) / 2;
			r.centroid.y = (s.l - s.m) / 2;
			return r;
		}

		/// <summary>The volume (cm³) of the active model below z.</summary>
		public void VolumeDistally(double z, out double volume)
		{
			GMModel m = M();
			List<Section> s = m.Sections;
			volume = 0;
			for (int i = 1; i < s.Count && s[i - 1].z < z; i++)
			{
				Section hi = s[i].z <= z ? s[i] : m.At(z);
				volume += (GMModel.Area(s[i - 1]) + GMModel.Area(hi)) / 2 * (hi.z - s[i - 1].z) / 1000;
			}
		}

		/// <summary>Fills min and max with the corners of the box around the active model.</summary>
		public void EnquireModelBounds(Vec3D min, Vec3D max, bool includeLandmarks)
		{
			List<Section> s = M().Sections;
			if (s.Count == 0) return;
			min.x = -s.Max(q => q.p); max.x = s.Max(q => q.a);
			min.y = -s.Max(q => q.m); max.y = s.Max(q => q.l);
			min.z = s[0].z; max.z = s[s.Count - 1].z;
		}

		/// <summary>The default radial height of a patch: the height it had when its overlay was read.</summary>
		public void EnquirePatchHeightDefault(string patchName, ref int height)
		{
			GMPatch p = overlays.Values.SelectMany(o => o.Patches).FirstOrDefault(q => q.Name == patchName);
			GMOverlay ov;
			if (p == null && overlays.TryGetValue(OVActive ?? "", out ov)) p = ov.Edge;
			if (p != null) height = (int)p.Default;
		}

		// ---- changes of the active model ----

		/// <summary>Mirrors medial and lateral: swaps m and l, negates landmark y and swaps Left and Right.</summary>
		public void Mirror()
		{
			GMModel m = M();
			foreach (Section s in m.Sections) { double t = s.m; s.m = s.l; s.l = t; }
			foreach (Vec3D v in m.Landmarks.Values) v.y = -v.y;
			m.Side = ShapeSide = m.Side == Side.Left ? Side.Right : m.Side == Side.Right ? Side.Left : m.Side;
		}

		/// <summary>Cuts the active model off above the landmark's height plus offset.</summary>
		public void Truncate(TruncateOption option, Landmark landmark, double offset, double limit)
		{
			GMModel m = M();
			double z = LandmarkEnquireXYZ(landmark).z + offset;
			Section cut = m.At(z);
			m.Sections.RemoveAll(s => s.z > z);
			if (cut != null && m.Sections[m.Sections.Count - 1].z < z) m.Sections.Add(cut);
		}

		/// <summary>Resamples the sections every dZ between zFrom and zTo (the whole model when zTo is 10001);
		/// a dZ of 10001 keeps the sections.</summary>
		public void Resample(ResampleOption option, double zFrom, double zTo, double dTheta, double dZ)
		{
			GMModel m = M();
			if (m.Sections.Count < 2 || dZ <= 0 || dZ >= NoValue) return;
			double lo = m.Sections[0].z, hi = m.Sections[m.Sections.Count - 1].z;
			if (zTo < NoValue) { lo = Math.Max(lo, zFrom); hi = Math.Min(hi, zTo); }
			List<Section> r = new List<Section>();
			for (double z = lo; z <= hi + 1e-9; z += dZ) r.Add(m.At(Math.Min(z, hi)));
			m.Sections = r;
		}

		public void Translate(Vec3D v)
		{
			GMModel m = M();
			foreach (Section s in m.Sections) { Shift(s, v.x, v.y); s.z += v.z; }
			foreach (Vec3D l in m.Landmarks.Values) { l.x += v.x; l.y += v.y; l.z += v.z; }
		}

		/// <summary>Rotates landmarks, and each section's centre, about an axis through the origin.</summary>
		public void Rotate(Axis3D axis, double degrees)
		{
			GMModel m = M();
			double c = Math.Cos(degrees * Math.PI / 180), n = Math.Sin(degrees * Math.PI / 180);
			Func<Vec3D, Vec3D> r = v => axis == Axis3D.X ? new Vec3D(v.x, v.y * c - v.z * n, v.y * n + v.z * c)
				: axis == Axis3D.Y ? new Vec3D(v.x * c + v.z * n, v.y, -v.x * n + v.z * c) : new Vec3D(v.x * c - v.y * n, v.x * n + v.y * c, v.z);
			foreach (Landmark k in m.Landmarks.Keys.ToList()) m.Landmarks[k] = r(m.Landmarks[k]);
			foreach (Section s in m.Sections) { Vec3D o = r(new Vec3D(0, 0, s.z)); Shift(s, o.x, o.y); s.z = o.z; }
			m.Sections.Sort((p, q) => p.z.CompareTo(q.z));
		}

		private static void Shift(Section s, double dx, double dy)
		{
			s.a = Math.Max(0, s.a + dx); s.p = Math.Max(0, s.p - dx);
			s.l = Math.Max(0, s.l + dy); s.m = Math.Max(0, s.m - dy);
		}

		/// <summary>Extends the active model 20 mm above its top section, as the top section, and marks its ends
		/// (DistalEndLandmarkPosition), which the check ring and the clash test measure from.</summary>
		public void ExtrudeAboveTrimline(string trimlineName)
		{
			List<Section> s = M().Sections;
			if (s.Count == 0) return;
			Section t = s[s.Count - 1];
			s.Add(new Section(t.z + 20, t.a, t.p, t.m, t.l));
			DistalEndLandmarkPosition();
		}

		// ---- overlays ----

		private GMOverlay OV()
		{
			GMOverlay o;
			if (OVActive == null || !overlays.TryGetValue(OVActive, out o)) throw new GeoModellerException(GMError.OverlayNotFound);
			return o;
		}

		private GMPatch OVEdge()
		{
			GMPatch p = OV().Edge;
			if (p == null) throw new GeoModellerException(GMError.PatchNotFound);
			return p;
		}

		private GMPatch OVPatch(string name)
		{
			GMPatch p = OV().Patches.FirstOrDefault(q => q.Name == name);
			if (p == null) throw new GeoModellerException(GMError.PatchNotFound);
			return p;
		}

		/// <summary>(Re)reads the overlay named by OVActive from "outline z e1 e2; patch NAME zLow zHigh height;
		/// edgepatch zLow zHigh height" records.</summary>
		public void OVReadString(string text)
		{
			GMOverlay o = new GMOverlay();
			foreach (string record in (text ?? "").Split(';'))
			{
				string[] t = record.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (t.Length == 0) continue;
				try
				{
					if (t[0] == "outline" && t.Length == 4) o.Outline.Add(new OutlinePoint(D(t[1]), D(t[2]), D(t[3])));
					else if (t[0] == "patch" && t.Length == 5) o.Patches.Add(new GMPatch { Name = t[1], ZLow = D(t[2]), ZHigh = D(t[3]), Height = D(t[4]), Default = D(t[4]) });
					else if (t[0] == "edgepatch" && t.Length == 4) o.Edge = new GMPatch { ZLow = D(t[1]), ZHigh = D(t[2]), Height = D(t[3]), Default = D(t[3]) };
					else throw new FormatException(record);
				}
				catch (Exception) { throw new GeoModellerException(GMError.FileUnreadable); }
			}
			o.Outline.Sort((p, q) => p.z.CompareTo(q.z));
			overlays[OVActive ?? ""] = o;
		}

		/// <summary>Writes the active overlay in the format OVReadString reads.</summary>
		public void OVWriteString(ref string text)
		{
			GMOverlay o = OV();
			List<string> r = o.Outline.Select(p => "outline " + S(p.z) + " " + S(p.edge1) + " " + S(p.edge2)).ToList();
			r.AddRange(o.Patches.Select(p => "patch " + p.Name + " " + S(p.ZLow) + " " + S(p.ZHigh) + " " + S(p.Height)));
			if (o.Edge != null) r.Add("edgepatch " + S(o.Edge.ZLow) + " " + S(o.Edge.ZHigh) + " " + S(o.Edge.Height));
			text = string.Join(";", r);
		}

		public List<OutlinePoint> OVGetOutline() { return OV().Outline.Select(p => new OutlinePoint(p.z, p.edge1, p.edge2)).ToList(); }

		public List<string> OVPatchNames() { return OV().Patches.Select(p => p.Name).ToList(); }

		public void OVPatchGetZRange(string name, out double zLow, out double zHigh) { GMPatch p = OVPatch(name); zLow = p.ZLow; zHigh = p.ZHigh; }

		public void OVEdgePatchGetZRange(out double zLow, out double zHigh) { GMPatch p = OVEdge(); zLow = p.ZLow; zHigh = p.ZHigh; }

		public double OVPatchGetRadialHeight(string name) { return OVPatch(name).Height; }

		public void OVPatchSetRadialHeight(string name, double height) { OVPatch(name).Height = height; }

		public bool OVEdgePatchExists() { return OV().Edge != null; }

		private static double D(string s) { return double.Parse(s, Inv); }

		private static string S(double d) { return d.ToString("R", Inv); }
	}
}
