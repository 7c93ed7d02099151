using System;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Permet de stocker les informations relatives aux statuts du consentement
    /// </summary>
    [Serializable]
    public class ConsentementStatutDecision
    {
        /// <summary>
        /// Identifiant de l'enregistrement
        /// </summary>
        public int Id { get; set; }



        /// <summary>
        /// Libellé du statut de la décision
        /// </summary>
        public string StatutDecisionLibelle { get; set; }

    }
}
