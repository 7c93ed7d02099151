using System;


namespace Forms.Module.Contracts.Services.SARA
{
    /// <summary>
    /// Contrat de données pour un message SISRA.
    /// </summary>
    [Serializable]
    public class SisraMessage
    {
        /// <summary>
        /// Identifiant de la conversation SISRA.
        /// </summary>
        public int idConversation { get; set; }

        /// <summary>
        /// Identifiant de l'expert SISRA.
        /// </summary>
        public string idExpert { get; set; }

        /// <summary>
        /// NIR du patient envoyé au serveur SISRA.
        /// </summary>
        public string nirPatient { get; set; }

        /// <summary>
        /// numéro AMELI du requérant envoyé au serveur SISRA.
        /// </summary>
        public string ameliRequerant { get; set; }

        /// <summary>
        /// numéro FINESS du requérant envoyé au serveur SISRA.
        /// </summary>
        public string finessRequerant { get; set; }
    }
}
