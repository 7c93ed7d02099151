/*
 * Serializable sealed record for one diagnostic, holding plain settable values and a reference to
 * the whole Patient object.
 */
using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// <para>DTO d'un diagnostic</para>
    /// </summary>
    [Serializable]
    public sealed class Diagnostic
    {
        public int? AncienId { get; set; }
        public string CodeCim { get; set; }
        public string Commentaire { get; set; }
        public string CrCodeCreation { get; set; }
        /// <summary>
        /// This is non-nullable, so an unset value stays DateTime.MinValue.
        /// </summary>
        public DateTime DateModification { get; set; }
        public int Id { get; set; }
        public int IdIntervenant { get; set; }
        public bool Important { get; set; }
        public Patient Patient { get; set; }
        public string Periode { get; set; }
    }
}
