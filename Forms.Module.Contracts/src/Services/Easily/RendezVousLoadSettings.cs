/*
 * Serializable Include switches named after optional parts of a RendezVous; each is a nullable
 * bool, so a new instance leaves every switch null.
 */
using System;
namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class RendezVousLoadSettings
    {
        public bool? IncludeActivite { get; set; }
        public bool? IncludeAgenda { get; set; }
        public bool? IncludeDocuments { get; set; }
        public bool? IncludeSpecialite { get; set; }
        public bool? IncludeTags { get; set; }
    }
}
