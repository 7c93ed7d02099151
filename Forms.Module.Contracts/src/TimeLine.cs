/*
 * Data-contract types that carry a timeline: groups, elements with a date range and optional
 * colours, and display options. The three lists start null and stay null after deserialization if
 * the member is absent. No code here links an element's IdGroupe to a group's Id or checks that
 * the ids are unique.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts
{
    [Serializable]
    [DataContract]
    public class TimeLine
    {
        [DataMember]
        public List<TimelineGroupe> Groupes { get; set; }
        [DataMember]
        public List<TimelineElement> Elements { get; set; }
        [DataMember]
        public List<TimelineOption> Options { get; set; }
    }


    [Serializable]
    [DataContract]
    public class TimelineGroupe
    {
        [DataMember]
        public int Id { get; set;}
        [DataMember]
        public string Contenu { get; set;}
    }

    [Serializable]
    [DataContract]
    public class TimelineElement
    {
        [DataMember]
        public int Id { get; set;}
        [DataMember]
        public string Contenu { get; set;}
        /// <summary>
        /// DateDebut and DateFin are non-nullable and default to DateTime.MinValue, and nothing
        /// checks that DateFin falls after DateDebut.
        /// </summary>
        [DataMember]
        public DateTime DateDebut { get; set;}
        [DataMember]
        public DateTime DateFin { get; set;}
        [DataMember]
        public int IdGroupe { get; set;}
        [DataMember]
        public string Titre { get; set;}
        /// <summary>
        /// The colours are nullable, so leaving them unset is kept apart from any Couleur value.
        /// </summary>
        [DataMember]
        public Couleur? CouleurTexte { get; set; }
        [DataMember]
        public Couleur? CouleurFond { get; set; }
    }

    [Serializable]
    [DataContract]
    public class TimelineOption
    {
        [DataMember]
        public string TriGroupe { get; set;}
    }
}
