using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// Act coded with CCAM, adding activity, phase, modifiers and executing doctor.
    /// </summary>
    [Serializable]
    public class CcamDto : ActeDto
    {
        public string associationNonPrevue { get; set; }

        public string code { get; set; }

        /// <summary>
        /// Ints that default to 0 when not provided.
        /// </summary>
        public int codeActivite { get; set; }

        public int codePhase { get; set; }

        public string extensionDocumentaire { get; set; }

        public string extensionPmsi { get; set; }

        public string medecinExecutionCode { get; set; }

        public int? medecinExecutionId { get; set; }

        public List<ModificateurDto> Modificateurs { get; set; }

        public string pmsi { get; set; }

        public List<string> PositionsDentaires { get; set; }

        public int quantite { get; set; }

        public bool? remboursementExceptionnel { get; set; }

        public string ufExecution { get; set; }
    }

    /// <summary>
    /// One modifier value with its status.
    /// </summary>
    [Serializable]
    public class ModificateurDto
    {
        public StatusModificateurEnum statut { get; set; }
        public string valeur { get; set; }
    }
}
