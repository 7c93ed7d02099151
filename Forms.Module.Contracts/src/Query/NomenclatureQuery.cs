using System;
using System.Collections.Generic;
namespace Forms.Module.Contracts.Query
{/// <summary>
    /// Requête de base sur une nomenclature simple.
    /// </summary>
    [Serializable]
    public sealed class NomenclatureQuery
    {
        #region Fields

        /// <summary>
        /// All fields are readonly and set once, so an instance cannot change after it is built;
        /// only the references themselves are fixed, not the objects they point to.
        /// </summary>
        private readonly INomenclature m_nomenclature;
        private readonly Condition m_clause;
        private readonly int? m_maxResult;
        private readonly IEnumerable<SortedField> m_sortedFields;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur simplifié de NomenclatureQuery.
        /// </summary>
        /// <param name="nomenclature">Nomenclature sur laquelle porte la requête.</param>
        /// <param name="clause">Conditions.</param>
        /// <param name="maxResult">Nombre maximum de résultats.</param>
        /// <param name="sortedFields">Champs de tri.</param>
        public NomenclatureQuery(INomenclature nomenclature, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields)
        {
            m_clause = clause;
            m_nomenclature = nomenclature;
            m_maxResult = maxResult;
            // The sort fields are kept by reference without copying; a lazy sequence is evaluated
            // again on each read. Null maxResult leaves the number of results unbounded at this
            // level.
            m_sortedFields = sortedFields;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Nomenclature sur laquelle porte la requête.
        /// </summary>
        public INomenclature Nomenclature
        {
            get { return m_nomenclature; }
        }
        /// <summary>
        /// Les conditions de recherche.
        /// </summary>
        public Condition Clause
        {
            get { return m_clause; }
        }
        /// <summary>
        /// Nombre maximum de résultats.
        /// </summary>
        public int? MaxResult
        {
            get { return m_maxResult; }
        }
        /// <summary>
        /// Les champs du tri des résultats.
        /// </summary>
        public IEnumerable<SortedField> SortedFields
        {
            get { return m_sortedFields; }
        }

        #endregion

    }
}
