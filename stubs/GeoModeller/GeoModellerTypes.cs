// Stand-in for the small types of the 3D modelling engine's control (GeoModeller, another product):
// model slot names, view selections, its exceptions, its tracking event data and its surface appearances.
namespace MELTAZA.ELNOREN.Forms.Controls
{
	using System;
	using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

	/// <summary>Names of the engine's model slots.</summary>
	public static class GMContentTypes
	{
		public const string Carving = "Carving";
		public const string BigCarving = "BigCarving";
		public const string WorkingDevice = "WorkingDevice";
		public const string Temp = "Temp";
		public const string Trimline = "Trimline";
	}

	/// <summary>Values of GeoModeller.ViewSelection.</summary>
	public static class ViewSelectionType
	{
		public const int vsCAD = 0;
		public const int vsLongView = 1;
	}

	/// <summary>An engine failure; Message is a GMError number.</summary>
	public class GeoModellerException : Exception
	{
		public GeoModellerException(GMError error) : base(((int)error).ToString()) { }
	}

	/// <summary>A failure while building a liner; Message is text.</summary>
	public class GeoModellerLinerException : Exception
	{
		public GeoModellerLinerException(string message) : base(message) { }
	}

	/// <summary>The section under the mouse.</summary>
	public class TrackingGMDataChangedEventArgs : EventArgs
	{
		public Vec3D cartesianPosition;
		public double circ;
		public TrackingLms lms;
	}
}

namespace GeoModel
{
	/// <summary>Stand-in for the engine's model class; only its appearance numbers are used.</summary>
	public class GeoModel
	{
		public static class ObjectAppearance
		{
			public const int Wireframe = 0;
			public const int HiddenLine = 1;
			public const int Faceted = 2;
			public const int Gouraud = 3;
			public const int GouraudPlusEdges = 4;
		}
	}
}
