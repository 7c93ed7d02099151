/*
 * Serializable chapter entry with an ID, Denomination, Localisation and Note. CimTopologieTumeur
 * refers to it through Chapitre.
 */
using System;

namespace Forms.Module.Contracts.Services.Pmsi
{
    [Serializable]
    public class CimTopologieChapitre
    {
        public int ID { get; set; }

        public string Denomination { get; set; }

        public string Localisation { get; set; }

        public string Note { get; set; }
    }
}
