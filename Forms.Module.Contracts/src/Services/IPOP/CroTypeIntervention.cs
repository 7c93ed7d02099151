using System;

namespace Forms.Module.Contracts.Services.IPOP
{
    /// <summary>
    /// The intervention type has an identifier, a family, a label and a unit code.
    /// </summary>
    [Serializable]
    public sealed class CroTypeIntervention
    {
        public int Id { get; set; }

        public string Famille { get; set; }

        public string Libelle { get; set; }

        public string UfCode { get; set; }
    }
}
