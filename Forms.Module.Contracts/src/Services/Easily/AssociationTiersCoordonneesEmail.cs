/*
 * Serializable link to one Email, with its own ID, an AccordZp flag and an EstSupprime flag.
 */
using System;
namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public sealed class AssociationTiersCoordonneesEmail
    {
        public bool AccordZp { get; set; }
        public Email Email { get; set; }
        public bool EstSupprime { get; set; }
        public int ID { get; set; }
    }
}
