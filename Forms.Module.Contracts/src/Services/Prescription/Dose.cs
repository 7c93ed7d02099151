using System;
namespace Forms.Module.Contracts.Services.Prescription
{
    /// <summary>
    /// Contrat de données pour une dose
    /// </summary>
    [Serializable]
    public class Dose
    {
        /// <summary>
        /// Identifiant de la dose
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// valeur de la dose (ex : 5)
        /// </summary>
        public double DoseValeur { get; set; }

        /// <summary>
        /// Id de l'unite de la dose ( ex : g)
        /// </summary>
        public int DoseUniteId { get; set; }

        /// <summary>
        /// Condition liée à la à la dose (ex : si rti = 2 ou dfg)
        /// </summary>
        public string Condition { get; set; }

        /// <summary>
        /// Zone de denomination commune restreinte & non renseigné
        /// </summary>
        public int? DenominationCommuneId { get; set; }
    }
}
