#region Usings

using System;
using System.Runtime.Serialization;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Contrat représentant les informations importantes d'un diagnostic,
    /// il s'agit d'un antécédent de type diagnostic
    /// </summary>
    [DataContract, Serializable]
    public class DiagnosticAntecedent : Antecedent
    {
        /// <summary>
        /// Indique si le diagnostic est lié à une ALD
        /// </summary>
        [DataMember]
        public bool Ald { get; set; }

        /// <summary>
        /// Code CIM10 du diagnostic
        /// </summary>
        [DataMember]
        public string CodeCIM10 { get; set; }

        /// <summary>
        /// Commentaire du diagnostic
        /// </summary>
        [DataMember]
        public string Commentaire { get; set; }

        /// <summary>
        /// Intitulé correspondant à la période
        /// </summary>
        [DataMember]
        public string PeriodeIntitule { get; set; }

        /// <summary>
        /// Imprécision sur la période, indique s'il s'agit d'un
        /// mois, d'un trimestre ou d'une année
        /// </summary>
        [DataMember]
        public TypePeriode PeriodeType { get; set; }
    }
}
