#region Usings

using System;

#endregion

namespace Forms.Module.Contracts.Services.Easily
{
    /// <summary>
    /// Représente les liens de parenté d'un patient
    /// </summary>
    [Serializable]
    public class PatientLienParente
    {
        /// <summary>
        /// Identifiant du patient parent
        /// </summary>
        public int ParentID { get; set; }

        /// <summary>
        /// Identifiant du Père
        /// </summary>        
        public int? PereParentID { get; set; }

        /// <summary>
        /// Identifiant de la Mère
        /// </summary>        
        public int? MereParentID { get; set; }

        /// <summary>
        /// Degré de parenté par rapport au patient principal
        /// </summary>      
        public int DegreParente { get; set; }

        /// <summary>
        /// Type de lien de parenté
        /// </summary>
        public TypeLienParente LienParente { get; set; }

        /// <summary>
        /// Parent
        /// </summary>
        public Patient Parent { get; set; }
    }
}
