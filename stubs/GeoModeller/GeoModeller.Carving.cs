// Stand-in for the carving and manufacturing side of the 3D modelling engine's control (GeoModeller, another
// product): blank and mandrel profiles, the longitudinal view, toolpaths and the gaps between models, all computed
// from the models' sections.
namespace MELTAZA.ELNOREN.Forms.Controls
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Text;
	using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

	public partial class GeoModeller
	{
		/// <summary>A toolpath point: the tool centre and its speed zone (0 none, 1 slow, 2 medium, 3 fast).</summary>
		private class ToolpathPoint { public double x, y, z; public int speed; }

		private readonly Dictionary<string, CarvingModelParameters> carvingParas = new Dictionary<string, CarvingModelParameters>();
		private readonly Dictionary<string, List<ToolpathPoint>> toolpaths = new Dictionary<string, List<ToolpathPoint>>();
		private double longDeltaTheta;

		private string carvingGM;

		/// <summary>The carving model. A carving model without parameters of its own (such as a copy made for a
		/// toolpath) takes those of the carving model before it.</summary>
		public string CarvingGM
		{
			get { return carvingGM; }
			set
			{
				CarvingModelParameters p;
				if (value != null && !carvingParas.ContainsKey(value) && carvingParas.TryGetValue(carvingGM ?? "", out p)) carvingParas[value] = p;
				carvingGM = value;
			}
		}

		/// <summary>The models that hold the blank and the mandrel.</summary>
		public string BlankGM { get; set; }
		public string MandrelGM { get; set; }

		/// <summary>The machine's parameters, shared by every carving model.</summary>
		public MachineParameters MachineParas { get; set; }

		/// <summary>The parameters of the carving model named by CarvingGM.</summary>
		public CarvingModelParameters CarvingModelParas
		{
			get { CarvingModelParameters p; carvingParas.TryGetValue(CarvingGM ?? "", out p); return p; }
			set { carvingParas[CarvingGM ?? ""] = value; }
		}

		/// <summary>The longitudinal view: its turn from the start in degrees and the models it shows
		/// ("NAME COLOUR", with " checkRing" when the model is drawn with its check ring).</summary>
		public double LongitudinalAngle { get; private set; }
		public List<string> LongitudinalModels { get; } = new List<string>();
		/// <summary>The 3D camera's turn about the long axis, in degrees.</summary>
		public double CameraAzimuth { get; private set; }

		/// <summary>Reads a blank profile (rows "z radius") into the model BlankGM.</summary>
		public void Open2DBlankFile(string fileName) { SetModelSections(BlankGM, ReadProfile(fileName, 2)); }

		/// <summary>Reads a 3D blank (rows "z a p m l") into the model BlankGM.</summary>
		public void Open3DBlankFile(string fileName) { SetModelSections(BlankGM, ReadProfile(fileName, 5)); }

		/// <summary>Reads a mandrel profile (rows "z radius") into the model MandrelGM.</summary>
		public void Open2DMandrelFile(string fileName) { SetModelSections(MandrelGM, ReadProfile(fileName, 2)); }

		private static List<Section> ReadProfile(string fileName, int columns)
		{
			List<Section> sections = new List<Section>();
			foreach (string line in File.ReadAllLines(fileName))
			{
				string[] t = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				if (t.Length == 0) continue;
				double[] v;
				try { v = t.Select(D).ToArray(); }
				catch (FormatException) { throw new GeoModellerException(GMError.FileUnreadable); }
				if (v.Length != columns) throw new GeoModellerException(GMError.FileUnreadable);
				sections.Add(columns == 2 ? new Section(v[0], v[1], v[1], v[1], v[1]) : new Section(v[0], v[1], v[2], v[3], v[4]));
			}
			return sections;
		}

		private void SetModelSections(string name, List<Section> sections) { Model(name).Sections = sections.OrderBy(q => q.z).ToList(); }

		/// <summary>Starts the longitudinal view of the carving model: strips deltaZ high and deltaTheta wide, turned to 0.</summary>
		public void InitializeLongitudinalView(double deltaZ, double deltaTheta, string carvingGM)
		{
			longDeltaTheta = deltaTheta;
			LongitudinalAngle = 0;
			LongitudinalModels.Clear();
			CarvingGM = carvingGM;
		}

		/// <summary>Adds a model to the longitudinal view in a colour; showCheckRing draws the carving's check ring on it.</summary>
		public void AddGMToLongitudinalView(string name, string colour, bool fixedPart, bool turns, bool showSections, bool showCheckRing, bool main, bool outline, bool isBlank)
		{
			LongitudinalModels.Add(name + " " + colour + (showCheckRing ? " checkRing" : ""));
		}

		/// <summary>Turns the longitudinal view by a number of strips.</summary>
		public void UpdateLongitudinal(int deltaStrips)
		{
			LongitudinalAngle = ((LongitudinalAngle + deltaStrips * longDeltaTheta) % 360 + 360) % 360;
		}

		/// <summary>Turns the 3D camera about the long axis, in degrees; the stand-in keeps no elevation.</summary>
		public void CameraOrbit(double azimuth, double elevation)
		{
			CameraAzimuth = ((CameraAzimuth + azimuth) % 360 + 360) % 360;
		}

		/// <summary>Puts the landmark modelDistalEndOfLandmarks on the axis at the active model's top section (the
		/// end held at the table, where the check ring goes) and proximalFromLocation at its other end.</summary>
		public void DistalEndLandmarkPosition()
		{
			List<Section> s = M().Sections;
			if (s.Count == 0) throw new GeoModellerException(GMError.LandmarkNotFound);
			LandmarkSetXYZ(Landmark.modelDistalEndOfLandmarks, new Vec3D(0, 0, s[s.Count - 1].z));
			LandmarkSetXYZ(Landmark.proximalFromLocation, new Vec3D(0, 0, s[0].z));
		}

		/// <summary>The signed extents of the active model's section at z (10001 each when there is none).</summary>
		public PAMLExtent EnquireLandmarkExtents(double z)
		{
			Section s = M().At(z);
			return s == null ? new PAMLExtent { p = NoValue, a = NoValue, m = NoValue, l = NoValue } : new PAMLExtent { p = -s.p, a = s.a, m = -s.m, l = s.l };
		}

		public bool LandmarkExists(Landmark landmark) { return M().Landmarks.ContainsKey(landmark); }

		/// <summary>Makes the z axis the carving axis; the sections already hold their distances from it.</summary>
		public void SetAxis() { }

		/// <summary>Adds the check ring of CarvingModelParas on top of the active model and marks its top centre.</summary>
		public void AddCheckRing()
		{
			CarvingModelParameters c = CarvingModelParas;
			List<Section> s = M().Sections;
			double top = s[s.Count - 1].z;
			s.Add(new Section(top + 1, c.checkRingAP / 2, c.checkRingAP / 2, c.checkRingML / 2, c.checkRingML / 2));
			s.Add(new Section(top + c.checkRingHeight, c.checkRingAP / 2, c.checkRingAP / 2, c.checkRingML / 2, c.checkRingML / 2));
			LandmarkSetXYZ(Landmark.centroidOfTopOfCheckRing, new Vec3D(0, 0, top + c.checkRingHeight));
		}

		/// <summary>Makes the toolpath of CarvingGM: from its top down, at every feed step a turn of points at the tool radius
		/// outside the model, with a home point and a face-off at its end when asked. bevelStartEndPosition returns the
		/// z where the check ring starts (the model's top when it has none).</summary>
		public void MakeToolpath(MakeToolpathOption option, ref double bevelStartEndPosition)
		{
			MachineParameters mp = MachineParas;
			double tool = mp.toolRadiusInMM, feed = mp.standardFeedInMM > 0 ? mp.standardFeedInMM : 1;
			double turn = (option & MakeToolpathOption.angularTurn) != 0 && mp.standardTurnInDegrees > 0 ? mp.standardTurnInDegrees : 10;
			GMModel model = Model(CarvingGM);
			List<Section> s = model.Sections;
			double top = s[s.Count - 1].z, bottom = s[0].z;
			Vec3D ring;
			bevelStartEndPosition = model.Landmarks.TryGetValue(Landmark.centroidOfTopOfCheckRing, out ring) ? ring.z - CarvingModelParas.checkRingHeight : top;
			List<ToolpathPoint> path = new List<ToolpathPoint>();
			if ((option & MakeToolpathOption.home) != 0) path.Add(new ToolpathPoint { z = top + tool + 10 });
			for (double z = top; z >= bottom; z -= feed)
			{
				for (double t = 0; t < 360; t += turn)
				{
					double r = (option & MakeToolpathOption.interferenceCheck) != 0 ? ToolCentreRadius(model, z, t, tool) : Radius(model.At(z), t) + tool;
					path.Add(new ToolpathPoint { x = r * Math.Cos(t * Math.PI / 180), y = r * Math.Sin(t * Math.PI / 180), z = z });
				}
			}
			if ((option & MakeToolpathOption.faceOff) != 0)
			{
				double step = mp.faceOffFeedInMM > 0 ? mp.faceOffFeedInMM : 1;
				for (double r = Radius(s[0], 0) + tool; r >= Math.Max(CarvingModelParas.faceOffRadius + tool, 0); r -= step)
				{
					path.Add(new ToolpathPoint { x = r, z = bottom - tool });
				}
			}
			toolpaths[CarvingGM] = path;
		}

		/// <summary>The radius of the ball tool's centre at angle t that keeps it clear of every section within its radius in z.</summary>
		private static double ToolCentreRadius(GMModel m, double z, double t, double tool)
		{
			double r = Radius(m.At(z), t) + tool;
			foreach (Section near in m.Sections.Where(n => Math.Abs(n.z - z) < tool))
			{
				r = Math.Max(r, Radius(near, t) + Math.Sqrt(tool * tool - (near.z - z) * (near.z - z)));
			}
			return r;
		}

		/// <summary>Gives the points of CarvingGM's toolpath below z a speed zone; points up to bevel above it that have
		/// none get it too. bevel returns the z where the zone ends.</summary>
		public void ToolpathSetSpeed(double z, ref double bevel, int speed)
		{
			foreach (ToolpathPoint p in Toolpath())
			{
				if (p.z < z || (p.z < z + bevel && p.speed == 0)) p.speed = speed;
			}
			bevel = z + bevel;
		}

		/// <summary>Adds to CarvingGM's toolpath a cut from a point straight towards (negative) or away from the axis by
		/// radialMove and back, in steps of feed.</summary>
		public void ToolpathAddRadialMove(Vec3D location, ref double feed, double radialMove)
		{
			List<ToolpathPoint> path = Toolpath();
			double r0 = Math.Sqrt(location.x * location.x + location.y * location.y), t = Math.Atan2(location.y, location.x);
			int n = (int)Math.Ceiling(Math.Abs(radialMove) / (feed > 0 ? feed : 1));
			for (int i = 0; i <= 2 * n; i++)
			{
				double r = r0 + radialMove * (i <= n ? i : 2 * n - i) / n;
				path.Add(new ToolpathPoint { x = r * Math.Cos(t), y = r * Math.Sin(t), z = location.z });
			}
		}

		/// <summary>Whether every point of CarvingGM's toolpath keeps the tool at least clearance outside the mandrel.</summary>
		public bool ToolpathOutsideMandrel(double clearance)
		{
			GMModel mandrel = Model(MandrelGM);
			foreach (ToolpathPoint p in Toolpath())
			{
				Section m = mandrel.At(p.z);
				if (m != null && Math.Sqrt(p.x * p.x + p.y * p.y) - MachineParas.toolRadiusInMM < Radius(m, Math.Atan2(p.y, p.x) * 180 / Math.PI) + clearance) return false;
			}
			return true;
		}

		/// <summary>Writes CarvingGM's toolpath: the header, one line a point, the footer.</summary>
		public void SaveToolpath(string header, string footer, string fileName)
		{
			MachineParameters mp = MachineParas;
			StringBuilder text = new StringBuilder(header);
			foreach (ToolpathPoint p in Toolpath())
			{
				text.Append(string.Format(Inv, "X{0:0.000} Y{1:0.000} Z{2:0.000}", p.x, p.y, p.z));
				if (p.speed != 0) text.Append(" S" + new[] { mp.slowSpeed, mp.mediumSpeed, mp.fastSpeed }[p.speed - 1]);
				text.Append('\n');
			}
			File.WriteAllText(fileName, text.Append(footer).ToString());
		}

		private List<ToolpathPoint> Toolpath()
		{
			List<ToolpathPoint> path;
			if (!toolpaths.TryGetValue(CarvingGM ?? "", out path)) throw new GeoModellerException(GMError.ModelNotFound);
			return path;
		}

		/// <summary>The least radial gap between two models from z1 to z2, every 10 degrees at each section of either:
		/// positive where the model that lies outside on the whole stays outside. endX, endY is where it is, on the first model.
		/// 10001 when the models share no height.</summary>
		public void GeoModelsMinGapStats(string gm1, string gm2, GeoModelsMinGapStatsOption option, double z1, double z2, ref double minGap, ref double endX, ref double endY)
		{
			GMModel m1 = Model(gm1), m2 = Model(gm2);
			List<double[]> gaps = new List<double[]>();
			foreach (double z in m1.Sections.Concat(m2.Sections).Select(s => s.z).Where(z => z >= Math.Min(z1, z2) && z <= Math.Max(z1, z2)))
			{
				Section a = m1.At(z), b = m2.At(z);
				if (a == null || b == null) continue;
				for (double t = 0; t < 360; t += 10)
				{
					double r = Radius(a, t);
					gaps.Add(new[] { Radius(b, t) - r, r * Math.Cos(t * Math.PI / 180), r * Math.Sin(t * Math.PI / 180) });
				}
			}
			minGap = NoValue;
			if (gaps.Count == 0) return;
			double sign = gaps.Sum(g => g[0]) >= 0 ? 1 : -1;
			double[] min = gaps.OrderBy(g => sign * g[0]).First();
			minGap = sign * min[0];
			endX = min[1];
			endY = min[2];
		}

		/// <summary>The distance from the axis to a section's surface at angle t (degrees from anterior towards lateral),
		/// on the quarter ellipse between the two distances around it.</summary>
		private static double Radius(Section s, double t)
		{
			double c = Math.Cos(t * Math.PI / 180), n = Math.Sin(t * Math.PI / 180), x = c >= 0 ? s.a : s.p, y = n >= 0 ? s.l : s.m;
			if (x <= 0 || y <= 0) return Math.Max(0, Math.Abs(c) >= Math.Abs(n) ? x : y);
			return 1 / Math.Sqrt(c * c / (x * x) + n * n / (y * y));
		}
	}
}
