/*
 * Serializable appointment record covering agenda, activity, type and exam details, creation and
 * last-action metadata, participants, documents, tag ids, and nature, sector and status enums.
 * Most references are nullable ints or strings, and RendezVousLoadSettings has Include switches
 * named after activity, agenda, documents, speciality and tags.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class RendezVous
    {
        public int? ActiviteId { get; set; }
        public string ActiviteLibelle { get; set; }
        public bool? AgendaConfidentiel { get; set; }
        public int? AgendaId { get; set; }
        public string AgendaLibelle { get; set; }
        public int? AgendaSousTypeId { get; set; }
        public AgendaType? AgendaType { get; set; }
        public bool? Bridage { get; set; }
        public int? CodeAppCreation { get; set; }
        public int? CodeAppDerniereAction { get; set; }
        public string Commentaire { get; set; }
        public bool? CommunicablePatient { get; set; }
        /// <summary>
        /// ConvocationDate and ConvocationDelai are non-nullable and read DateTime.MinValue and 0
        /// when unset.
        /// </summary>
        public DateTime ConvocationDate { get; set; }
        public int ConvocationDelai { get; set; }
        public string Couleur { get; set; }
        public string CrCode { get; set; }
        public DateTime? CreationDate { get; set; }
        public int? CreationIntervenantId { get; set; }
        /// <summary>
        /// Date is nullable but DateFin is not: an unset Date reads null, while an unset DateFin
        /// reads DateTime.MinValue.
        /// </summary>
        public DateTime? Date { get; set; }
        public DateTime DateFin { get; set; }
        public string DemandeurCrCode { get; set; }
        public string DemandeurUfCode { get; set; }
        /// <summary>
        /// A short, so it holds at most 32767; nothing here ties it to Date and DateFin.
        /// </summary>
        public short? Duree { get; set; }
        public string ExamenCode { get; set; }
        public string ExamenLibelle { get; set; }
        /// <summary>
        /// ListeDocument, ListeParticipant and ListeTagId all stay null until assigned.
        /// </summary>
        public List<string> ListeDocument { get; set; }
        public List<RendezVousParticipant> ListeParticipant { get; set; }
        public List<int> ListeTagId { get; set; }
        public bool? Medical { get; set; }
        public RendezVousNature Nature { get; set; }
        public int? PatientId { get; set; }
        public string PrescriptionId { get; set; }
        public int? RealisateurIntervenantId { get; set; }
        /// <summary>
        /// A plain bool, while PatientId is a single nullable id kept alongside ListeParticipant.
        /// </summary>
        public bool RendezVousDeGroupe { get; set; }
        public int RendezVousId { get; set; }
        public int? RendezVousTypeId { get; set; }
        public string RendezVousTypeLibelle { get; set; }
        public RendezVousSecteur? Secteur { get; set; }
        public string SiteCode { get; set; }
        public string SpeCode { get; set; }
        public RendezVousStatut? Statut { get; set; }
        public bool Supprime { get; set; }
        public string UfCode { get; set; }
    }
}
