using Forms.Module.Contracts.Services.Easily;
using System;
using System.Collections.Generic;

namespace Forms.Module.Common.API
{
	/// <summary>
	/// Care-pathway facade. Pathway calls add the context user id.
	/// </summary>
	public sealed class MocasService : ModuleAPIService
	{
		public MocasService(ModuleAPI moduleAPI)
			: base(moduleAPI)
		{
		}


		#region Inscription à un parcours

		/// <summary>
		/// Permet de récupérer le parcours à partir du formulaire utilisé lors de l'appel
		/// </summary>
		/// <param name="patientId">Identifiant du patient</param>
		/// <param name="ufCode">Code UF de l'agenda</param>
		/// <returns>Retourne le parcours</returns>
		public PackageParcours GetParcoursByFormulaire(int patientId, string ufCode)
		{
			// DocumentSelectionId.Value throws when no form selection is in the context; use the
			// Guid overload in that case.
			return GetService<IMocasService>().GetParcoursByFormulaire(patientId, EditionContext.ContextData.UserId, EditionContext.ContextData.DocumentSelectionId.Value, ufCode);
		}

		/// <summary>
		/// Fonction permettant de savoir si une liste patient sont déjà dans un parcours ou non
		/// </summary>
		/// <param name="idsPatient">La liste des Ids patient</param>
		/// <param name="idParcours">le parcours en question</param>
		/// <returns>Un dictionary avec clé = apat_id, valeur : true si il est déjà dans le parcours, false s'il n'est pas dans le parcours</returns>
		public Dictionary<int, bool> EstDansParcours(List<int> idsPatient, long idParcours)
		{
			// The result is keyed by patient id, and the value is true when that patient is
			// already in the pathway.
			return GetService<IMocasService>().EstDansParcours(idsPatient, idParcours);
		}

		/// <summary>
		/// Permet de récupérer le parcours à partir du formulaire utilisé lors de l'appel
		/// </summary>
		/// <param name="patientId">Identifiant du patient</param>
		/// <param name="formulaireSelectionId">Identifiant du formulaire</param>
		/// <param name="ufCode">Code UF de l'agenda</param>
		/// <returns>Retourne le parcours</returns>
		public PackageParcours GetParcoursByFormulaire(int patientId, Guid formulaireSelectionId, string ufCode)
		{
			// Same lookup with an explicit form selection, so it does not depend on the context's
			// DocumentSelectionId.
			return GetService<IMocasService>().GetParcoursByFormulaire(patientId, EditionContext.ContextData.UserId, formulaireSelectionId, ufCode);
		}

		/// <summary>
		/// Permet de démarrer un parcours pour un patient
		/// </summary>
		/// <param name="idParcoursREF">Identifiant du parcours</param>
		/// <param name="idPatient">Identifiant du patient</param>
		/// <param name="codeCR">Code du centre de responsabilité</param>
		/// <param name="dateDemarrage">Ddate de démarrage du parcours</param>
		/// <param name="commentaire">Commentaire à intégrer dans l'évènement</param>
		/// <returns>Retourne vrai si l'inscription au parcours c'est bien passé</returns>
		public bool StartParcours(long idParcoursREF, long idPatient, string codeCR, DateTime? dateDemarrage, string commentaire)
		{
			// The acting user is the context UserId, cast to long to match the service signature.
			// A null start date is forwarded as is.
			return GetService<IMocasService>().StartParcours(idParcoursREF, idPatient, (long)EditionContext.ContextData.UserId, codeCR, dateDemarrage, commentaire);
		}

		#endregion 

	}
}
