// Stand-in for the maker's licensing library, which tells which edition of the software the installed
// licence allows. No licence stands behind this program, so the edition is never PRODUCTION.
namespace MELTAZA.ELNOREN
{
    /// <summary>The editions a licence can allow.</summary>
    public enum SoftwareEdition { DEMO, PRODUCTION }

    /// <summary>The licence check.</summary>
    public static class OBedv
    {
        /// <summary>The edition the licence allows: always DEMO here.</summary>
        public static SoftwareEdition ValidSoftwareEdition
        {
            get { return SoftwareEdition.DEMO; }
        }
    }
}
