/*
 * Forwards imaging calls to the IImagerieService got through GetService. The transmit methods take
 * the sheet id, document id and patient id from the current edition context. The exam lookups pass
 * their arguments through unchanged.
 */
using Forms.Module.Contracts.Services.Imagerie;
using System.Collections.Generic;

namespace Forms.Module.Common.API
{
	public sealed class ImagerieService : ModuleAPIService
	{
		public ImagerieService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}

		#region Imagerie

		/// <summary>
		/// Same call as TransmettreFicheDominho, with the request type fixed at 1.
		/// </summary>
		public bool TransmettreFicheDIEU()
		{
			return GetService<IImagerieService>().TransmettreFicheDominho(EditionContext.ContextData.FicheId, EditionContext.ContextData.DocumentId.Value, 1, EditionContext.ContextData.PatientId);
		}

		public bool TransmettreFicheDominho(int typeDemande)
		{
			// DocumentId.Value throws InvalidOperationException when the context holds no document
			// id, so call this only when one is set.
			return GetService<IImagerieService>().TransmettreFicheDominho(EditionContext.ContextData.FicheId, EditionContext.ContextData.DocumentId.Value, typeDemande, EditionContext.ContextData.PatientId);
		}

		public bool TransmettreFicheDominhoAvecContenu(int typeDemande, string contenuFiche)
		{
			// Differs from TransmettreFicheDominho only in also sending contenuFiche with the same
			// context ids.
			return GetService<IImagerieService>().TransmettreFicheDominhoAvecContenu(EditionContext.ContextData.FicheId, EditionContext.ContextData.DocumentId.Value, typeDemande, EditionContext.ContextData.PatientId, contenuFiche);
		}

		public List<Examen> RecupererGestesParMotsCles(string motsCles)
		{
			return GetService<IImagerieService>().RecupererGestesParMotsCles(motsCles);
		}

		public Examen RecupererGesteParId(int idGeste)
		{
			return GetService<IImagerieService>().RecupererGesteParId(idGeste);
		}

		public List<Examen> RecupererListeGestesParId(List<int> idGestes)
		{
			return GetService<IImagerieService>().RecupererListeGestesParId(idGestes);
		}

		public List<string> RecupererUfsParGeste(int idGeste)
		{
			return GetService<IImagerieService>().RecupererUfsParGeste(idGeste);
		}

		#endregion 
	}
}
