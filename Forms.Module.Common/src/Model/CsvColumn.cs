using System;

namespace Forms.Module.Common.Model
{
	/// <summary>
	/// Cette classe représente les métadonnées d'une colonne d'un fichier CSV.
	/// </summary>
	public class CsvColumn
	{
		/// <summary>
		/// Identity and display name are fixed once built; only rows change.
		/// </summary>
		private readonly Guid m_id;
		private readonly string m_displayName;

		/// <summary>
		/// Constructeur.
		/// </summary>
		/// <param name="id">Identifiant de la colonne.</param>
		/// <param name="displayName">Nom d'affichage de la colonne.</param>
		public CsvColumn(Guid id, string displayName)
		{
			m_id = id;
			m_displayName = displayName;
		}

		/// <summary>
		/// Identifiant de la colonne.
		/// </summary>
		public Guid Id
		{
			get { return m_id; }
		}

		/// <summary>
		/// Nom d'affichage de la colonne.
		/// </summary>
		public string DisplayName
		{
			get { return m_displayName; }
		}
	}
}
