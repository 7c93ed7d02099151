using System;

namespace Forms.Module.Contracts.Services.Prescription
{                                      
    /// <summary>
    /// Réponse générique
    /// </summary>
    [Serializable]
    public class DataResult<T>
    {
        /// <summary>
        /// Résultat de l'opération 
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Instance de la réponse 
        /// </summary>
        public T Instance { get; set; }

        /// <summary>
        /// indique si la requête c'est bien déroulée 
        /// </summary>
        public bool Success { get; set; }
    }
}
