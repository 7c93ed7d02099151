namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Two registration modes with no Description labels; Default has value zero.
    /// </summary>
    public enum RegistrationMode
    {
        Default,
        Nomenclature
    }
}
