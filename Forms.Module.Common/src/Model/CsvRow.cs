using System;
using System.Collections.Generic;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Model
{
	/// <summary>
	/// Cette classe représente une ligne d'un fichier CSV.
	/// </summary>
	public class CsvRow
	{
		/// <summary>
		/// Constructeur.
		/// </summary>
		public CsvRow()
		{
			Values = new Dictionary<Guid, string>();
		}

		/// <summary>
		/// Valeurs des différentes colonnes de la ligne.
		/// </summary>
		public Dictionary<Guid, string> Values { get; set; }

		/// <summary>
		/// Valeur de la cellule correspondant à la colonne spécifiée.
		/// </summary>
		/// <value>Valeur de la cellule.</value>
		public string this[Guid id]
		{
			// Reading a column absent from the row throws KeyNotFoundException; writing adds or
			// replaces the cell.
			get { return Values[id]; }
			set { Values[id] = value; }
		}
	}
}
