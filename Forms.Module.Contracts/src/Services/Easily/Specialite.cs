/*
 * Serializable specialty entry with Code, Id and Libelle, held by Tiers.Specialite.
 */
using System;

namespace Forms.Module.Contracts.Services.Easily
{
    [Serializable]
    public class Specialite
    {
        public string Code { get; set; }
        public int Id { get; set; }
        public string Libelle { get; set; }
    }
}
