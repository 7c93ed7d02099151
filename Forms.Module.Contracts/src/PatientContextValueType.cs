/*
 * Lists patient context value kinds, 57 members running from Null to Custom. Each member is marked
 * EnumMember under a DataContract, so all of them serialize by name. Each also carries a French
 * label through DescriptionAttribute, which can be read by reflection. Values are implicit,
 * counting from 0 in declaration order.
 */
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Forms.Module.Contracts
{
    [DataContract]
    public enum PatientContextValueType
    {
        /// <summary>
        /// Null is 0, so default(PatientContextValueType) and any unset field of this type read as
        /// Null, labelled Aucune.
        /// </summary>
        [EnumMember,Description("Aucune")]
        Null,

        [EnumMember,Description("Taille")]
        Size,

        [EnumMember,Description("Poids")]
        Weight,

        [EnumMember,Description("IMC")]
        BMI,

        [EnumMember,Description("Poids de naissance")]
        PDSNAI,

        [EnumMember,Description("Tour de taille")]
        TRTAIL,

        [EnumMember,Description("Taille (Chumlea)")]
        TAIC,

        [EnumMember,Description("Périmètre crânien")]
        PC,

        [EnumMember,Description("Température")]
        TEMP,

        [EnumMember, Description("Saturation O2")]
        SAO2,

        [EnumMember,Description("Tension artérielle minimale")]
        TAMIN,

        [EnumMember, Description("Tension artérielle maximale")]
        TAMAX,

        [EnumMember, Description("Glycémie capillaire")]
        GLYC,

        [EnumMember,Description("Score ASA")]
        SCOREASA,

        /// <summary>
        /// The ranges in this label and the next are text only; nothing in the enum bounds a stored
        /// value.
        /// </summary>
        [EnumMember,Description("Evaluation de la douleur (0 à 10)")]
        EVALDLR,

        [EnumMember,Description("Score OMS (état général du patient selon l'Organisation Mondiale de la Santé, valeur entre 0 et 5)")]
        SCEGPOMS,

        [EnumMember,Description("Fréquence respiratoire")]
        FREQRESP,

        [EnumMember,Description("Groupe sanguin pas d'unité")]
        SANGGRP,

        [EnumMember,Description("Rhésus")]
        SANGRHE,

        [EnumMember,Description("Fréquence cardiaque")]
        PULS,

        [EnumMember,Description("Taille déclarée")]
        TAID,

        [EnumMember,Description("GIR")]
        GIR,

        [EnumMember,Description("Poids déclaré")]
        PDSD,

        [EnumMember, Description("Risque d’escarre (NORTON)")]
        NORTON,

        [EnumMember,Description("Trouble de la déglutition")]
        TRDEGLUT,

        [EnumMember, Description("Périmètre brachial")]
        PERBRAC,

        [EnumMember, Description("Possibilité de procréation")]
        PROCREATION,

        /// <summary>
        /// From here on, each attribute sits on its member's line; G8 is value 27 by position.
        /// </summary>
        [EnumMember,Description("Score G8")] G8,

        [EnumMember,Description("Taille adulte cible")] TAC,

        [EnumMember,Description("Hauteur TG")] HTG,

        [EnumMember,Description("Créatinine")] CREAT,

        [EnumMember,Description("Clairance Cockcroft")] CLAIRCOCKCROFT,

        [EnumMember,Description("Clairance Mdrd")] CLAIRMDRD,

        [EnumMember,Description("Clairance")] CLAIRC,

        [EnumMember,Description("Date d'accouchement")] DATE_ACCOUCHE,

        [EnumMember,Description("Allaitement")] ALLAIT,

        [EnumMember,Description("Grossesse")] GROSSESSE,

        [EnumMember,Description("Clairance de créatinine (estimée CKD-EPI)")] SISRA_CLAIR,

        [EnumMember,Description("HbA1c (hémoglobine glyquée)")] SISRA_HBA1C,

        [EnumMember,Description("Albuminémie")] ALBU,

        [EnumMember,Description("Date des dernières règles")] DDR,

        [EnumMember,Description("Dépenses énergétiques au repos")] DER,

        [EnumMember,Description("Diurèse")] DIU,

        [EnumMember,Description("Relève de la pédiatrie")] PEDIATRIE,

        [EnumMember,Description("Surface cut")] SC,

        [EnumMember,Description("Terme de naissance")] TRMNAI,

        [EnumMember,Description("Périmètre abdominal")] PREABL,

        [EnumMember,Description("Débit de filtration glomérulaire")] DFG,

        [EnumMember,Description("Cystatine C")] CYSTATINEC,

        [EnumMember,Description("Date de début de grossesse échographique")] DDGE,

        [EnumMember,Description("Score d'APGAR")] APGAR,

        [EnumMember,Description("Taille de naissance")] TDN,

        [EnumMember,Description("Bandelette urinaire")] BAUR,

        [EnumMember,Description("Score IGS2")] SCORE_IGS2,

        [EnumMember,Description("Date de terme théorique")] DATE_TERME_TH,

        [EnumMember,Description("Volume expiratoire maximal par seconde")] VEMS,

        /// <summary>
        /// Custom is last, with value 56. Members appended after it leave earlier values unchanged,
        /// while an insertion anywhere else shifts every later integer, although the DataContract
        /// names stay the same.
        /// </summary>
        [EnumMember,Description("Valeur personnalisée")] Custom,
    }

}
