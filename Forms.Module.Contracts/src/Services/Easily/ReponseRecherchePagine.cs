using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    ///   <para>
    /// Contient les résultats d'une recherche paginnée.
    ///   </para>
    /// </summary>
    [Serializable]
    public class ReponseRecherchePagine<T> where T : class
    {
        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Donnees.
        ///   </para>
        /// </summary>
        public IList<T> Donnees
        {
            // The getter hands back the stored list as it is, so changes made through it show up
            // in this response.
            get { return _donnees; }
            set { _donnees = value; }
        }

        /// <summary>
        /// Stays null after the parameterless constructor until Donnees is set.
        /// </summary>
        private IList<T> _donnees;

        /// <summary>
        /// Parameterless constructor for serializers, which leaves Donnees null.
        /// </summary>
        public ReponseRecherchePagine()
        {
        }

        /// <summary>
        /// Stores the given list reference as it is; a null argument leaves Donnees null.
        /// </summary>
        public ReponseRecherchePagine(IList<T> donnees)
        {
            _donnees = donnees;
        }

        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ElementsParPages.
        ///   </para>
        /// </summary>
        public int ElementsParPages { get; set; }

        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété Page.
        ///   </para>
        /// </summary>
        public int Page { get; set; } 


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété ProprieteTri.
        ///   </para>
        /// </summary>
        public string ProprieteTri { get; set; }

        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété SensTri.
        ///   </para>
        /// </summary>
        public string SensTri { get; set; } 


        /// <summary>
        ///   <para>
        /// Obtient ou définit la valeur de la propriété TotalElements.
        ///   </para>
        /// </summary>
        public int TotalElements { get; set; }
    }
}
