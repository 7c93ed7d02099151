/*
 * Serializable CCAM act entry with a code, short and long labels, and a validity period whose end
 * date can be null.
 */
using System;

namespace Forms.Module.Contracts.Services.Pmsi
{
    [Serializable]
    public class CcamActe
    {
        public int ID { get; set; }

        public string Code { get; set; }

        public DateTime DateDebutValidite { get; set; }

        public DateTime? DateFinValidite { get; set; }

        public string LibelleCourt { get; set; }

        public string LibelleLong { get; set; }
    }
}
