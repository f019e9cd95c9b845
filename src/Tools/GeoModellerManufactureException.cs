/*
 * Defines an ApplicationException subtype whose constants supply standard message texts that
 * callers pass to either constructor, optionally with an inner exception.
 */
using System;
namespace MELTAZA.ELNOREN.Tools {
	public class GeoModellerManufactureException : ApplicationException {
		public const string MissingHeaderFile = "Missing header file";
		public const string MissingFooterFile = "Missing footer file";
		public const string MissingBlankFile = "Missing blank file";
		public const string MissingMandrelFile = "Missing mandrel file";
		public const string MissingToolpathsDirectory = "Missing toolpaths directory";
		public const string CannotSetCarvingAxis = "Cannot set carving axis"; 

		/// <summary>
		/// The inner cause must be an ApplicationException; other exception types won't match this
		/// parameter.
		/// </summary>
		public GeoModellerManufactureException(string message, ApplicationException ex)
			: base(message, ex) {
		}

		public GeoModellerManufactureException(string message)
			: base(message) {
		}
	}
}
