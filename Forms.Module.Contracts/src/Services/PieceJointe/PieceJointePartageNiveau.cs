namespace Forms.Module.Contracts.Services.PieceJointe
{
    /// <summary>
    /// The N0, N1 and N2 labels match the numeric values 0, 1 and 2.
    /// </summary>
    public enum PieceJointePartageNiveau
    {
        /// <summary>
        /// N0
        /// </summary>
        Public = 0,

        /// <summary>
        /// N1
        /// </summary>
        Prive = 1,

        /// <summary>
        /// N2
        /// </summary>
        CentreResponsabilite = 2
    }
}
