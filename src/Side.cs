namespace MELTAZA.ELNOREN
{
    /// <summary>The side of the amputation, as stored in the job value AmputationSide.</summary>
    public enum Side
    {
        Unknown = 0,
        Left = 1,
        Right = 2
    }
}
