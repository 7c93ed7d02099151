/*
 * Serializable set of Inclure switches named after optional parts such as addresses, DPC, e-mails,
 * phones and identifiers; each is false in a new instance.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public class PatientLoadSettings
    {
        public Boolean InclureAdresses { get; set; }
        public Boolean InclureDPC { get; set; }
        public Boolean InclureEmails { get; set; }
        public Boolean InclureLieuNaissance { get; set; }
        public Boolean InclurePersonnes { get; set; }
        public Boolean InclureTelephones { get; set; }
        public Boolean InclureIdentifiants { get; set; }
    }
}
