/*
 * Serializable link wrapping one Telephone with its own ID and EstSupprime flag; unlike the e-mail
 * link, this class is not sealed.
 */
using System;
namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class AssociationTiersCoordonneesTelephone
    {
        public bool EstSupprime { get; set; }
        public int ID { get; set; }
        public Telephone Telephone { get; set; }
    }
}
