/*
 * Carries one correspondent record as a serializable data contract, with a title, name, postal
 * address and specialty plus three flags (IsPatient, Principal, Zepra), each property exposed as a
 * DataMember.
 */
using System;
using System.Runtime.Serialization;
	
namespace Forms.Module.Contracts
{
	[Serializable]
	[DataContract]
	public class Correspondant
	{
	    [DataMember]
		public bool IsPatient { get; set; }

	    [DataMember]
		public int TiersCoordonneesId { get; set; }

	    [DataMember]
		public string Titre { get; set; }

	    [DataMember]
		public string Nom { get; set; }

	    [DataMember]
		public string Prenom { get; set; }

	    [DataMember]
		public string Adresse { get; set; }

	    [DataMember]
		public string Cp { get; set; }

	    [DataMember]
		public string Ville { get; set; }

	    [DataMember]
		public string Specialite { get; set; }

	    [DataMember]
		public bool Principal { get; set; }

	    [DataMember]
		public bool Zepra { get; set; }
	}
}
