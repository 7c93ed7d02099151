/*
 * Serializable address type with Id, Libelle and a nullable Supprime flag that may be left unset.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class TypeAdresse
    {
        public Int32 Id { get; set; }
        public String Libelle { get; set; }
        public Boolean? Supprime { get; set; }
    }
}
