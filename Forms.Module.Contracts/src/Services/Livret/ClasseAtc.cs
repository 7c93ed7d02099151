/*
 * Serializable record for one ATC class, holding an integer identifier, a code and a label.
 */
using System;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.Livret
{
    /// <summary>
    /// DTO des classe ATC
    /// </summary>
    [Serializable, DataContract]
    public class ClasseAtc
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Libelle { get; set; }
    }
}
