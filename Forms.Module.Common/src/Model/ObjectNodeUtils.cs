using System;
using Forms.Module.Contracts;
using Forms.Module.Common.Nomenclature;

namespace Forms.Module.Common.Model
{
	/// <summary>
	/// Méthodes utilitaires pour les noeuds objet.
	/// </summary>
	public static class ObjectNodeUtils
	{
		/// <summary>
		/// Lit une nomenclature dans une sauvegarde de contrôleur.
		/// </summary>
		/// <param name="context">Contexte d'édition.</param>
		/// <param name="guid">Id de la nomenclature.</param>
		/// <returns>La nomenclature lue ou null si impossible à lire.</returns>
		public static NomenclatureItemBase ReadNomenclatureItem(EditionContext context, string guid)
		{
			Guid id;
			// Text that is not a valid identifier, including null or empty, returns null rather
			// than throwing.
			if (Guid.TryParse(guid, out id))
			{
				return context.GetNomenclatureItem(id);
			}
			else
			{
				return null;
			}
		}
	}
}
