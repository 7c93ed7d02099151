using System;

namespace Forms.Module.Contracts.Services.Tempete
{
    /// <summary>
    /// Un antécédent de type transfusion
    /// </summary>
    [Serializable]
    public class AntecedentTransfusion
    {
        #region members et properties

        /// <summary>
        /// La date de l'antécédent
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// L'identifiant du prescripteur
        /// </summary>
        public int idPrescripteur { get; set; }

        /// <summary>
        /// Le libellé complémentaire
        /// </summary>
        public string LibelleComplementaire { get; set; }

        /// <summary>
        /// Le libellé premier de l'antécédent
        /// </summary>
        /// <remarks>
        /// Le nom
        /// </remarks>
        public string LibellePrincipal { get; set; }
        #endregion
    }
}
