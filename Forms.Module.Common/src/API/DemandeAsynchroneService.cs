using Forms.Module.Contracts.Services.Easily;
using System;

namespace Forms.Module.Common.API {
    /// <summary>
    /// Service permettant d'intéragir avec les actions asynchrones.
    /// </summary>
    public sealed class DemandeAsynchroneService : ModuleAPIService {

        public DemandeAsynchroneService(ModuleAPI moduleAPI) : base(moduleAPI) {
        }


        /// <summary>
        /// Requiert une demande asynchrone sur une fiche.
        /// </summary>
        /// <param name="intervenantId">Identifiant de l'intervenant qui demande l'action. L'intervenant sera notifié une fois l'action accomplie.</param>
        /// <param name="ficheId">Identifiant de la fiche qui doit subir l'action demandée. Bien veiller à avoir les droits suffisants sur sur la fiche pour effectué l'action.</param>
        /// <param name="typeDemandeAsynchrone">Type d'action effectuée par le service.</param>
        /// <returns>Un statut indiquant que la commande vient d'être placée correctement.</returns>
        public bool DemandeAsynchroneFiche(int intervenantId, int ficheId, TypeDemandeAsynchroneFiche typeDemandeAsynchrone) {
            // The returned true only means the request was queued; the action itself finishes
            // later, and the intervenant is notified at that point.
            return GetService<IEasilyService>().DemandeAsynchroneFiche(intervenantId, ficheId, typeDemandeAsynchrone);
        }

        /// <summary>
        /// Requiert une demande asynchrone d'ajout de fichier sur le store de l'application.
        /// </summary>
        /// <param name="intervenantId">Identifiant de l'intervenant qui demande l'action. L'intervenant sera notifié une fois l'action accomplie.</param>
        /// <param name="cheminDestinationFichier">Chemin destination du fichier relatif à l'application (exemple : smallMedia/ficheId/workflow/documentname.xml pour un ajout du fichier sur la fiche).</param>
        /// <param name="fichier">Fichier à ajouter (en octets). Cela doit représenter le fichier dans son intégralité.</param>
        /// <returns>Un booléen indiquant que la commande est bien en cours de traitement et sera disponible rapidement.</returns>
        public bool DemandeAsynchroneFichier(int intervenantId, string cheminDestinationFichier, byte[] fichier) {
            // The byte array must hold the whole file, because this overload sends the bytes
            // directly rather than a path to read from.
            return GetService<IEasilyService>().DemandeAsynchroneFichier(intervenantId, cheminDestinationFichier, fichier);
        }

        /// <summary>
        /// Requiert une demande asynchrone d'ajout de fichier sur le store de l'application.
        /// </summary>
        /// <param name="intervenantId">Identifiant de l'intervenant qui demande l'action. L'intervenant sera notifié une fois l'action accomplie.</param>
        /// <param name="cheminDestinationFichier">Chemin destination du fichier relatif à l'application (exemple : smallMedia/ficheId/workflow/documentname.xml pour un ajout du fichier sur la fiche).</param>
        /// <param name="fichier">Fichier à ajouter (Chemin physique du fichier à soumettre). Cela doit représenter le fichier dans son intégralité.</param>
        /// <returns>Un booléen indiquant que la commande est bien en cours de traitement et sera disponible rapidement.</returns>
        public bool DemandeAsynchroneFichier(int intervenantId, string cheminDestinationFichier, string fichier) {
            // This string overload takes a physical file path; a call with a string literal binds
            // here, not to the byte-array overload.
            return GetService<IEasilyService>().DemandeAsynchroneFichier(intervenantId, cheminDestinationFichier, fichier);
        } 
    }
}
