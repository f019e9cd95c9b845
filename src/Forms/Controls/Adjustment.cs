using System;
using System.Collections;
using System.Collections.Generic;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

namespace MELTAZA.ELNOREN.Forms.Controls
{
	/// <summary>
	/// A graphic that shows the extent of an adjustment in the GeoModeller view: a named polyline
	/// that AddToDisplay (re)computes and hands to the view, which shows it while Visible.
	/// </summary>
	public abstract class Adjustment
	{
		protected readonly GeoModeller gm;
		private readonly string name;

		protected Adjustment(GeoModeller gm, string name)
		{
			this.gm = gm;
			this.name = name;
		}

		/// <summary>The name of the adjustment and of its polyline.</summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>Whether the polyline is to be shown; DrawVisibleAdjustments applies it.</summary>
		public bool Visible { get; set; }

		/// <summary>The points of the polyline.</summary>
		protected abstract List<Vec3D> Points();

		/// <summary>Computes the polyline from the current data and hands it to the view.</summary>
		public void AddToDisplay()
		{
			gm.PolylineSet(name, Points());
		}

		/// <summary>Shows or hides the polyline in the view as Visible says.</summary>
		public void Draw()
		{
			gm.SetPolylineVisibility(name, Visible);
			gm.Invalidate();
		}

		protected static Vec3D Sum(Vec3D a, Vec3D b, double f) { return new Vec3D(a.x + f * b.x, a.y + f * b.y, a.z + f * b.z); }
		protected static Vec3D Cross(Vec3D a, Vec3D b) { return new Vec3D(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		protected static double Dot(Vec3D a, Vec3D b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		protected static Vec3D Unit(Vec3D a) { double l = Math.Sqrt(Dot(a, a)); return l == 0 ? new Vec3D() : new Vec3D(a.x / l, a.y / l, a.z / l); }
	}

	/// <summary>
	/// A straight line between two points, optionally with a 10 mm tick across each end.
	/// </summary>
	public class DistanceAdjustment : Adjustment
	{
		private Vec3D point0, point1;
		private readonly bool drawEndTicks;

		public DistanceAdjustment(GeoModeller gm, string name, Vec3D point0, Vec3D point1, bool drawEndTicks) : base(gm, name)
		{
			this.point0 = point0;
			this.point1 = point1;
			this.drawEndTicks = drawEndTicks;
		}

		/// <summary>Moves the line to new end points; AddToDisplay shows the change.</summary>
		public void ChangeData(Vec3D point0, Vec3D point1)
		{
			this.point0 = point0;
			this.point1 = point1;
		}

		protected override List<Vec3D> Points()
		{
			if (!drawEndTicks) return new List<Vec3D> { point0, point1 };
			// The ticks lie across the line, horizontal unless the line itself is.
			Vec3D d = Unit(Sum(point1, point0, -1));
			Vec3D t = Unit(Cross(d, new Vec3D(0, 0, 1)));
			if (Dot(t, t) == 0) t = new Vec3D(1, 0, 0);
			return new List<Vec3D> { Sum(point0, t, 5), Sum(point0, t, -5), point0, point1, Sum(point1, t, 5), Sum(point1, t, -5) };
		}
	}

	/// <summary>
	/// An arc around PointCentre in the plane normal to VectorNormal, from startAngle to endAngle
	/// (degrees from VectorRadial, turning about VectorNormal) in steps of angleStep, optionally
	/// with spokes from the centre to both ends.
	/// </summary>
	public class ArcAdjustment : Adjustment
	{
		private readonly double startAngle, endAngle, angleStep;
		private readonly bool drawSpokes;

		public ArcAdjustment(GeoModeller gm, string name, Vec3D pointCentre, Vec3D vectorNormal, Vec3D vectorRadial, double arcRadius,
			double startAngle, double endAngle, double angleStep, bool drawSpokes) : base(gm, name)
		{
			PointCentre = pointCentre;
			VectorNormal = vectorNormal;
			VectorRadial = vectorRadial;
			ArcRadius = arcRadius;
			this.startAngle = startAngle;
			this.endAngle = endAngle;
			this.angleStep = angleStep;
			this.drawSpokes = drawSpokes;
		}

		/// <summary>The centre of the arc.</summary>
		public Vec3D PointCentre { private get; set; }
		/// <summary>The axis the arc turns about.</summary>
		public Vec3D VectorNormal { private get; set; }
		/// <summary>The direction of angle 0.</summary>
		public Vec3D VectorRadial { private get; set; }
		/// <summary>The radius of the arc.</summary>
		public double ArcRadius { private get; set; }

		protected override List<Vec3D> Points()
		{
			Vec3D n = Unit(VectorNormal);
			Vec3D u = Unit(Sum(VectorRadial, n, -Dot(VectorRadial, n)));
			Vec3D v = Cross(n, u);
			List<Vec3D> points = new List<Vec3D>();
			if (drawSpokes) points.Add(PointCentre);
			int steps = (int)Math.Ceiling((endAngle - startAngle) / angleStep);
			for (int i = 0; i <= steps; i++)
			{
				double a = Math.Min(startAngle + i * angleStep, endAngle) * Math.PI / 180;
				points.Add(Sum(Sum(PointCentre, u, ArcRadius * Math.Cos(a)), v, ArcRadius * Math.Sin(a)));
			}
			if (drawSpokes) points.Add(PointCentre);
			return points;
		}
	}

	/// <summary>
	/// The adjustment graphics of an editor, shown, hidden and redrawn by name.
	/// </summary>
	public class AdjustmentCollection
	{
		/// <summary>The adjustments, in the order added.</summary>
		public ArrayList pAdjustment = new ArrayList();

		/// <summary>Adds an adjustment (hidden until SetAdjustmentVisibility shows it).</summary>
		public void Add(Adjustment adjustment)
		{
			pAdjustment.Add(adjustment);
		}

		private Adjustment Find(string name)
		{
			foreach (Adjustment adjustment in pAdjustment)
				if (adjustment.Name == name) return adjustment;
			return null;
		}

		/// <summary>Whether the named adjustment is to be shown; false for an unknown name.</summary>
		public bool GetAdjustmentVisibility(string name)
		{
			Adjustment adjustment = Find(name);
			return adjustment != null && adjustment.Visible;
		}

		/// <summary>Marks the named adjustment to be shown or hidden by the next DrawVisibleAdjustments; an unknown name is ignored.</summary>
		public void SetAdjustmentVisibility(string name, bool visible)
		{
			Adjustment adjustment = Find(name);
			if (adjustment != null) adjustment.Visible = visible;
		}

		/// <summary>Shows the adjustments marked visible in the view and hides the others.</summary>
		public void DrawVisibleAdjustments()
		{
			foreach (Adjustment adjustment in pAdjustment)
				adjustment.Draw();
		}

		/// <summary>Hides every adjustment in the view.</summary>
		public void HideAllAdjustments()
		{
			foreach (Adjustment adjustment in pAdjustment)
			{
				adjustment.Visible = false;
				adjustment.Draw();
			}
		}
	}
}
