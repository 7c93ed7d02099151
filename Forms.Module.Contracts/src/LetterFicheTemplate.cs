/*
 * Plain serializable carrier holding a letter template Guid, a list of Correspondant, two optional
 * integers, a code string and a validity flag, each a DataMember.
 */
namespace Forms.Module.Contracts
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	[Serializable]
	[DataContract]
	public sealed class LetterFicheTemplate
	{
		[DataMember]
		public Guid LetterTemplateId { get; set; }

		[DataMember]
		public List<Correspondant> Correspondants { get; set; }

		[DataMember]
		public int? IntervenantFonctionnelId { get; set; }

		[DataMember]
		public string CentreResponsabiliteCode { get; set; }

		[DataMember]
		public bool Valide { get; set; }
		[DataMember]
		public int? PrintNumber { get; set; }
	}
}
