namespace MELTAZA.ELNOREN
{
    /// <summary>
    /// A direction of view or of a surface of the limb. The code names one value in several spellings;
    /// each spelling after the first six is an alias. The numbers are shared with
    /// Forms.Controls.CPlusPlusTypes.Direction, and casts go both ways.
    /// </summary>
    public enum Direction
    {
        Posterior = 0,
        Anterior = 1,
        Medial = 2,
        Lateral = 3,
        Distal = 4,
        Proximal = 5,

        Back = Posterior,
        posteriorF = Posterior,
        Posteriorly = Posterior,
        LEFT_ANTERIOR_RIGHT_POSTERIOR = Posterior,
        DIR_FRONT = Anterior,
        anterior = Anterior,
        RIGHT_ANTERIOR_LEFT_POSTERIOR = Anterior,
        Anteriorly = Medial,
        Medially = Medial,
        ANTERIOR_RIGHT_POSTERIOR_LEFT = Medial,
        lateral = Lateral,
        Laterally = Lateral,
        POSTERIOR_RIGHT_ANTERIOR_LEFT = Lateral
    }
}
