// Stand-in for the display side of the 3D modelling engine's control (GeoModeller, another product): no
// renderer; it paints the active model's outline as seen from the camera, the visible polylines and the
// added models, and reports the section under the mouse.
namespace MELTAZA.ELNOREN.Forms.Controls
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

	public partial class GeoModeller
	{
		// Screen-horizontal axis per camera direction (Posterior, Anterior, Medial, Lateral, Distal, Proximal):
		// h = hx*x + hy*y. Side views show z upwards, the distal and proximal views show x upwards.
		private static readonly int[] hx = { 0, 0, 1, -1, 0, 0 }, hy = { -1, 1, 0, 0, 1, -1 };
		// The side views in turn as a drag to the right turns the model about its long axis (the surface on the left
		// comes to the front), for orbiting.
		private static readonly MELTAZA.ELNOREN.Direction[] ring = { MELTAZA.ELNOREN.Direction.Anterior, MELTAZA.ELNOREN.Direction.Medial,
			MELTAZA.ELNOREN.Direction.Posterior, MELTAZA.ELNOREN.Direction.Lateral };
		private Point pan, dragFrom;

		public void SetCameraOrientation(MELTAZA.ELNOREN.Direction direction) { camera = direction; Invalidate(); }
		public MELTAZA.ELNOREN.Direction GetCameraOrientation() { return camera; }

		/// <summary>Zooms by factor; 0 fits the model to the view again.</summary>
		public void CameraZoom(double factor) { zoom = factor == 0 ? 1 : zoom * factor; if (factor == 0) pan = Point.Empty; Invalidate(); }

		public void SetSurfaceAppearance(int appearance) { surfaceAppearance = appearance; Invalidate(); }
		public void SetLButtonMode(MouseMode mode) { lButtonMode = mode; }
		public void SetTrackMode(int mode) { trackMode = mode; }
		public int GetTrackMode() { return trackMode; }
		public void SetDisplayZHeightAdjustment(double height) { zHeightAdjustment = height; Invalidate(); }
		public double GetDisplayZHeightAdjustment() { return zHeightAdjustment; }
		public void SetDisplayReductionLines(int lines) { reductionLines = lines; Invalidate(); }
		public int GetDisplayReductionLines() { return reductionLines; }
		public void SetDisplayReductionLineType(int type) { reductionLineType = type; Invalidate(); }
		public int GetDisplayReductionLineType() { return reductionLineType; }

		/// <summary>Whether the part above the Landmark_Boundary height is drawn.</summary>
		public void SetDisplayAboveTrimSpline(bool display) { displayAboveTrimSpline = display; Invalidate(); }

		/// <summary>Sets colour number index from 0..1 channels; colour 0 is the background.</summary>
		public void SetColour(int index, double red, double green, double blue, string name)
		{
			colours[index] = Color.FromArgb((int)Math.Round(red * 255), (int)Math.Round(green * 255), (int)Math.Round(blue * 255));
			if (index == 0) BackColor = colours[0];
		}

		/// <summary>Creates or replaces a named polyline; a new one starts hidden.</summary>
		public void PolylineSet(string name, List<Vec3D> points)
		{
			if (!polylines.ContainsKey(name)) visiblePolylines.Remove(name);
			polylines[name] = points.Select(p => new Vec3D(p.x, p.y, p.z)).ToList();
			Invalidate();
		}
		public void SetPolylineVisibility(string name, bool visible) { if (visible) visiblePolylines.Add(name); else visiblePolylines.Remove(name); }
		public bool GetPolylineVisibility(string name) { return visiblePolylines.Contains(name); }

		/// <summary>Shows another model beside the active one, drawn lighter.</summary>
		public void AddGMTo3DView(string name, double transparency) { Model(name); addedModels[name] = transparency; Invalidate(); }

		/// <summary>Sends the active model to the display.</summary>
		public void SendGMToDisplay() { M(); Invalidate(); }

		/// <summary>Repaints; resetViewDirection also resets the zoom and the pan.</summary>
		public void Regenerate3DView(bool resetViewDirection) { if (resetViewDirection) { zoom = 1; pan = Point.Empty; } Invalidate(); }

		private bool Plan { get { return camera == MELTAZA.ELNOREN.Direction.Distal || camera == MELTAZA.ELNOREN.Direction.Proximal; } }

		/// <summary>The section's outline: four quarter ellipses, in view coordinates (h, v).</summary>
		private IEnumerable<PointF> Ring(Section s)
		{
			for (int i = 0; i <= 24; i++)
			{
				double t = i * Math.PI / 12, c = Math.Cos(t), n = Math.Sin(t);
				yield return View(c * (c >= 0 ? s.a : s.p), n * (n >= 0 ? s.l : s.m), s.z);
			}
		}

		private PointF View(double x, double y, double z)
		{
			int d = (int)camera;
			return new PointF((float)(hx[d] * x + hy[d] * y), (float)(Plan ? x : z));
		}

		private PointF Screen(PointF p) { return new PointF((float)(Width / 2 + scale * (p.X - hc)), (float)(Height / 2 - scale * (p.Y - vc))); }

		private List<Section> Shown(GMModel m)
		{
			Vec3D b;
			if (displayAboveTrimSpline || !m.Landmarks.TryGetValue(Landmark.Landmark_Boundary, out b)) return m.Sections;
			return m.Sections.Where(s => s.z <= b.z).ToList();
		}

		/// <summary>Fits the model, turned any way about its axis, to the control, times the zoom; the axis is
		/// in the middle, moved by the pan.</summary>
		private void Fit(GMModel m)
		{
			List<Section> s = Shown(m);
			if (s.Count == 0) return;
			double r = s.Max(q => Math.Max(Math.Max(q.a, q.p), Math.Max(q.m, q.l))), v0 = Plan ? -r : s[0].z, v1 = Plan ? r : s[s.Count - 1].z;
			scale = zoom * 0.9 * Math.Min(Width / (2 * r + 1), Height / (v1 - v0 + 1));
			hc = -pan.X / scale;
			vc = (v0 + v1) / 2 + pan.Y / scale;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			GMModel m;
			if (!started || !models.TryGetValue(Active ?? "", out m)) return;
			Fit(m);
			foreach (string name in addedModels.Keys.Where(models.ContainsKey)) Draw(e.Graphics, models[name], Pens.Gray, false);
			Draw(e.Graphics, m, Pens.Black, surfaceAppearance >= GeoModel.GeoModel.ObjectAppearance.Faceted);
			foreach (string name in visiblePolylines.Where(n => polylines.ContainsKey(n) && polylines[n].Count > 1))
				e.Graphics.DrawLines(Pens.Red, polylines[name].Select(p => Screen(View(p.x, p.y, p.z))).ToArray());
			if (zHeightAdjustment != NoValue) e.Graphics.DrawString(Math.Round(zHeightAdjustment) + " mm", Font, Brushes.Black, 4, 4);
		}

		/// <summary>Side views: the silhouette from the sections' extents (and the section lines in wireframe);
		/// distal and proximal views: the sections' outlines.</summary>
		private void Draw(Graphics g, GMModel m, Pen pen, bool filled)
		{
			List<PointF[]> rings = Shown(m).Select(s => Ring(s).Select(Screen).ToArray()).ToList();
			if (rings.Count == 0) return;
			bool lines = surfaceAppearance == GeoModel.GeoModel.ObjectAppearance.Wireframe || Plan;
			foreach (PointF[] r in rings.Where(r => lines)) g.DrawLines(pen, r);
			if (Plan) return;
			List<PointF> outline = rings.Select(r => new PointF(r.Min(p => p.X), r[0].Y)).ToList();
			outline.AddRange(rings.Select(r => new PointF(r.Max(p => p.X), r[0].Y)).Reverse());
			if (outline.Count < 3) return;
			if (filled) g.FillPolygon(Brushes.LightSteelBlue, outline.ToArray());
			g.DrawPolygon(pen, outline.ToArray());
		}

		protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); dragFrom = e.Location; }

		/// <summary>A left-button drag pans the view in pan mode, and in orbit mode turns the camera a quarter about
		/// the long axis each quarter of the width. Over the active model in a side view, raises
		/// TrackingGMDataChangedEvent with the section at the mouse's height.</summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int dx = e.X - dragFrom.X, turn = Array.IndexOf(ring, camera);
			bool orbit = lButtonMode == MouseMode.CAMERAMODE_ORBIT && turn >= 0 && Math.Abs(dx) >= Width / 4;
			if (e.Button == MouseButtons.Left && (orbit || lButtonMode == MouseMode.CAMERAMODE_PAN))
			{
				if (orbit) camera = ring[(turn + Math.Sign(dx) + 4) % 4];
				else pan = new Point(pan.X + dx, pan.Y + e.Y - dragFrom.Y);
				dragFrom = e.Location;
				Invalidate();
				return;
			}
			GMModel m;
			if (Plan || TrackingGMDataChangedEvent == null || !models.TryGetValue(Active ?? "", out m)) return;
			Fit(m);
			double z = vc + (Height / 2 - e.Y) / scale, h = hc + (e.X - Width / 2) / scale;
			Section s = m.At(z);
			int d = (int)camera;
			if (s == null) return;
			double[] ext = { hx[d] * s.a, -hx[d] * s.p, hy[d] * s.l, -hy[d] * s.m };
			if (h < ext.Min() || h > ext.Max()) return;
			TrackingGMDataChangedEvent(this, new TrackingGMDataChangedEventArgs
			{
				cartesianPosition = new Vec3D(hx[d] * h, hy[d] * h, z),
				circ = GMModel.Circ(s),
				lms = new TrackingLms { a = s.a, p = -s.p, m = -s.m, l = s.l }
			});
		}

		protected override void Dispose(bool disposing)
		{
			if (modelHandle.IsAllocated) modelHandle.Free();
			base.Dispose(disposing);
		}
	}
}
