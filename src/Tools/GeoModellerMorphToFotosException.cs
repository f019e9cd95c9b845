using System;

namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// This is a custom typed exception class to encapsulate exceptions in Morph to Fotos,
	/// which can be checked for using the constants provided. 
	/// Can also be thrown directly from other code, with an appropriate constant.
	/// </summary>
	public class GeoModellerMorphToFotosException : ApplicationException
	{
		// Error constants
		public const string CreatingPatchWithSameNameAsExistingPatch = "Creating patch with same Name as existing patch";
		/// <summary>
		/// Callers tell failures apart by comparing an exception's Message with these constants, so
		/// editing a constant's text breaks any such comparison.
		/// </summary>
		public const string CannotFindExtents = "Cannot find extents";
		public const string EccentricModelShape = "Eccentric model shape";
		public const string DistalStumpLengthTooShort = "Distal Stump Length Too Short";
		public const string DistalStumpLengthTooLong = "Distal Stump Length Too Long";

		/// <summary>
		/// Constructor to encapsulate a child ApplicationException in a GeoModellerMorphToFotosException object.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="ex"></param>
		public GeoModellerMorphToFotosException(string message, ApplicationException ex) : base(message, ex)
		{}

		/// <summary>
		/// This constructor has been added for custom exceptions.
		/// </summary>
		/// <param name="message"></param>
		public GeoModellerMorphToFotosException(string message) : base(message)
		{}
	}
}
