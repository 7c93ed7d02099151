/*
 * Serializable participant entry: one PatientId with its RendezVousParticipantEtat, listed in
 * RendezVous.ListeParticipant.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public class RendezVousParticipant
    {
        public RendezVousParticipantEtat Etat { get; set; }
        public int PatientId { get; set; }
    }
}
