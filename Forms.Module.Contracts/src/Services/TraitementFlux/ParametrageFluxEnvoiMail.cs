using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.TraitementFlux
{
    /// <summary>
    /// Classe qui permet de prendre les paramètres des flux mail
    /// Authentification, Mail émetteur, destinataires, contenu, pièces jointes et le type de SSL entre Client/Serveur
    /// </summary>
    [Serializable]
    public class ParametrageFluxEnvoiMail : ParametrageFlux
    {
        /// <summary>
        /// contient l'email d'authentification 
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// contient le mot de passe d'authentification
        /// </summary>
        public string MotDePasse { get; set; }

        /// <summary>
        /// contient l'email de l'expediteur
        /// </summary>
        public string Emetteur { get; set; }

        /// <summary>
        /// contient la liste des destinataires
        /// </summary>
        public string Destinataires { get; set; }

        /// <summary>
        /// contient la  liste des destinataires en copies cachées (cci) 
        /// </summary>
        public string DestinatairesCci { get; set; }

        /// <summary>
        /// contient l'objet du mail
        /// </summary>
        public string Objet { get; set; }

        /// <summary>
        /// contient le contenu du mail
        /// si le mail est en HTML tout devrait être sécurisé et compatible avec le rendu des autres client mail 
        /// </summary>
        public string Contenu { get; set; }

        /// <summary>
        /// contient la liste des pieces jointes 
        /// </summary>
        public List<PiecesJointes> PiecesJointes { get; set; }

        /// <summary>
        /// contient le type d'encryption entre le serveur et le client selon le protocole utilisé
        /// </summary>
        public TypeCompte TypeCompte { get; set; }
    }
}
