using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Values are numbered by position, so a new member belongs at the end; inserting or reordering
    /// changes the number of every later member and any stored number.
    /// </summary>
    public enum PatientContextValueType
    {
        /// <summary>
        /// Null is zero, the value an unset field takes, and stands for no measurement.
        /// </summary>
        [Description("Aucune")]
        Null,

        [Description("Taille")]
        Size,

        [Description("Poids")]
        Weight,

        /// <summary>
        /// Kept apart from Size and Weight; no computation from them is made here.
        /// </summary>
        [Description("IMC")]
        BMI,

        [Description("Poids de naissance")]
        PDSNAI, // Poids à la naissance

        [Description("Tour de taille")]
        TRTAIL, // Tour de taille

        [Description("Taille (Chumlea)")]
        TAIC, // Taille à l'aide de la méthode Chumlea

        [Description("Périmètre crânien")]
        PC, // Périmètre crânien

        [Description("Température")]
        TEMP, // Température

        [Description("Saturation O2")]
        SAO2, // Saturation en O2, Saturation Oxygène

        [Description("Tension artérielle minimale")]
        TAMIN, // Tension artérielle minimale

        [Description("Tension artérielle maximale")]
        TAMAX, // Tension artérielle maximale

        [Description("Glycémie capillaire")]
        GLYC, // Mesure de la glycémie, Glycème

        [Description("Score ASA")]
        SCOREASA, // Score ASA

        /// <summary>
        /// The Description sets the range shown to designers at 0 to 10; nothing here enforces it.
        /// </summary>
        [Description("Evaluation de la douleur (0 à 10)")]
        EVALDLR, // Evaluation de la douleur

        /// <summary>
        /// The Description sets the range at 0 to 5; nothing here enforces it.
        /// </summary>
        [Description("Score OMS (état général du patient selon l'Organisation Mondiale de la Santé, valeur entre 0 et 5)")]
        SCEGPOMS, // Score OMS (0 à 5)

        [Description("Fréquence respiratoire")]
        FREQRESP, // Fréquence respiratoire

        /// <summary>
        /// Some members hold a category or a date rather than a measured number, as blood group
        /// shows.
        /// </summary>
        [Description("Groupe sanguin pas d'unité")]
        SANGGRP, // Groupe sanguin

        [Description("Rhésus")]
        SANGRHE, // Rhésus

        [Description("Fréquence cardiaque")]
        PULS, // PULS

        [Description("Taille déclarée")]
        TAID, // Taille déclarée

        [Description("GIR")]
        GIR,

        [Description("Poids déclaré")]
        PDSD, // Poids déclaré

        [Description("Risque d’escarre (NORTON)")]
        NORTON,

        [Description("Trouble de la déglutition")]
        TRDEGLUT, // Trouble de la déglutition

        [Description("Périmètre brachial")]
        PERBRAC, // Périmètre brachiale

        [Description("Possibilité de procréation")]
        PROCREATION,

        [Description("Score G8")]
        G8, // G8
        
        [Description("Taille adulte cible")]
        TAC, // Taille adulte cible

        [Description("Hauteur TG")]
        HTG, // HAuteur TG

        [Description("Créatinine")]
        CREAT, // Créatinine
        
        [Description("Clairance Cockcroft")]
        CLAIRCOCKCROFT, // Clairance selon la méthode Cockcroft
        
        [Description("Clairance Mdrd")]
        CLAIRMDRD, // Clairance selon la méthode MDRD

        [Description("Clairance")]
        CLAIRC, // Clairance

        [Description("Allaitement")]
        ALLAIT, // Allaitement

        [Description("Grossesse")]
        GROSSESSE, // Grossesse

        /// <summary>
        /// The SISRA prefix is part of the name as it stands.
        /// </summary>
        [Description("Clairance de créatinine (estimée CKD-EPI)")]
        SISRA_CLAIR,

        [Description("HbA1c (hémoglobine glyquée)")]
        SISRA_HBA1C,

        [Description("Albuminémie")]
        ALBU, // Albuminémie

        /// <summary>
        /// Holds a date rather than a numeric measurement.
        /// </summary>
        [Description("Date des dernières règles")]
        DDR, // Date des dernières règles

        [Description("Dépenses énergétiques au repos")]
        DER, // Dépenses énergétiques au repos

        [Description("Diurèse")]
        DIU, // Diurèse

        [Description("Relève de la pédiatrie")]
        PEDIATRIE, // Relève de la pédiatrie

        [Description("Surface cut")]
        SC, // Surface corporelle

        [Description("Terme de naissance")]
        TRMNAI, // Terme de naissance

        [Description("Périmètre abdominal")]
        PREABL, // Périmètre abdominal

		[Description("Débit de filtration glomérulaire")]
		DFG, // Débit de filtration glomérulaire

		[Description("Cystatine C")]
		CYSTATINEC, // Cystatine C

		[Description("Date de début de grossesse échographique")]
		DDGE, // Date de début de grossesse échographique

		[Description("Score d'APGAR")]
		APGAR, // Score d'APGAR

		[Description("Taille de naissance")]
		TDN, // Taille de naissance

		[Description("Bandelette urinaire")]
		BAUR, // Bandelette urinaire

		[Description("Score IGS2")]
		SCORE_IGS2, // Score IGS2

		[Description("Date de terme théorique")]
		DATE_TERME_TH, // Date de terme théorique

		/// <summary>
		/// Last member; new members go after it to keep earlier numbers.
		/// </summary>
		[Description("Volume expiratoire maximal par seconde")]
		VEMS // Volume expiratoire maximal par seconde
	}

    /// <summary>
    /// No Description attributes, so any label shown is the member name itself.
    /// </summary>
    public enum ProcedurePatientActivityType
    {
        UCD,
        LPP,
        CCAM,
        NGAP
    }
}
