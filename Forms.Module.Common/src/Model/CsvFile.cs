using System;
using System.Collections.Generic;

namespace Forms.Module.Common.Model
{
	/// <summary>
	/// Cette classe représente un fichier au format CSV.
	/// </summary>
	public class CsvFile
	{
		/// <summary>
		/// Constructeur.
		/// </summary>
		public CsvFile()
		{
			// Both collections start empty so a new file can be filled without null checks.
			Columns = new Dictionary<Guid, CsvColumn>();
			Rows = new List<CsvRow>();
		}

		/// <summary>
		/// Colonnes du fichier.
		/// </summary>
		public Dictionary<Guid, CsvColumn> Columns { get; set; }

		/// <summary>
		/// Lignes du fichier.
		/// </summary>
		public List<CsvRow> Rows { get; set; }
	}
}
