/*
 * Serializable Type/Valeur string pair, one entry of BelvotixDocument.Champs.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
	public sealed class BelvotixDocumentChamp
	{
		public String Type { get; set; }
		public String Valeur { get; set; }
	}
}
