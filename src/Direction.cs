namespace MELTAZA.ELNOREN
{
    /// <summary>
    /// A direction of view or of a surface of the limb. The numbers are shared with
    /// Forms.Controls.CPlusPlusTypes.Direction, and casts go both ways.
    /// </summary>
    public enum Direction
    {
        Posterior = 0,
        Anterior = 1,
        Medial = 2,
        Lateral = 3,
        Distal = 4,
        Proximal = 5
    }
}
