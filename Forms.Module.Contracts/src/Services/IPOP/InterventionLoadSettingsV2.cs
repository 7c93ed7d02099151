/*
 * Holds two serializable types. InterventionLoadSettingsV2 is a set of bool? include flags named
 * after sections that InterventionV2 carries, such as DMS, DMI, DMR, imagerie, examens and
 * produits pharma. Geste is an entry describing one geste. The flags are independent of each
 * other, and each can be null, true or false.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public class InterventionLoadSettingsV2
    {
        public bool? IncludeFeuilleDeSalleDMS { get; set; }

        public bool? IncludeFeuilleDeSalleDMI { get; set; }

        public bool? IncludeFeuilleDeSalleDMR { get; set; }

        public bool? IncludeFeuilleDeSalleImagerie { get; set; }

        public bool? IncludeFeuilleDeSalleExamens { get; set; }

        public bool? IncludeFeuilleDeSalleCompteTextiles { get; set; }

        public bool? IncludeFeuilleDeSalleCheckListSecuritePatient { get; set; }

        public bool? IncludeFeuilleDeSalleProduitsPharma { get; set; }

        public bool? IncludeFeuilleDeSalleEtapes { get; set; }

        public bool? IncludeEquipeBlocCrUf { get; set; }

        /// <summary>
        /// This list of InformationType values sits beside the IncludeInfosMedicalesParamedicales
        /// flag. It may be null, empty or contain duplicates.
        /// </summary>
        public List<InformationType> IncludeInfosMedicalesParamedicalesFiltre { get; set; }

        public bool? IncludeInfosMedicalesParamedicales { get; set; }

        public bool? IncludeGestes { get; set; }

        public bool? IncludeMaterielsConstantes { get; set; }

        public bool? IncludeMateriels { get; set; }

        public bool? IncludeIntervenants { get; set; }

        public bool? IncludeCommentairesSpecifiquesFDS { get; set; }

        public bool? IncludeFormulairesFiches { get; set; }
    }
    
    /// <summary>
    /// Geste has an optional ParentId, so one entry can point to another GesteId. Supprime is a
    /// stored flag only.
    /// </summary>
    [Serializable]
    public class Geste
    {
        public int? AncienId { get; set; }

        public int? EquipeUniteId { get; set; }

        public int GesteId { get; set; }

        public bool IsCatalogueGeneral { get; set; }

        public string Libelle { get; set; }

        public int? ParentId { get; set; }

        public bool Supprime { get; set; }
    }
}
