using Forms.Module.Common.Model;
using Forms.Module.Contracts.Services;

namespace Forms.Module.Common.API
{
    /// <summary>
    /// Classe de base des services exposés par l'API d'un module.
    /// </summary>
    public class ModuleAPIService
    {
        /// <summary>
        /// Back-reference to the owning API; the context and model are read from it on every
        /// access, never copied.
        /// </summary>
        private readonly ModuleAPI m_moduleAPI;

        /// <summary>
        /// Initialise une nouvelle instance de la classe.
        /// </summary>
        /// <param name="moduleAPI">L'instance de l'API.</param>
        public ModuleAPIService(ModuleAPI moduleAPI)
        {
            m_moduleAPI = moduleAPI;
        }

        /// <summary>
        /// Renvoie le service injecté dans la session en cours.
        /// </summary>
        /// <typeparam name="T">Le type du service.</typeparam>
        /// <returns>Une instance du service du bon type ou null.</returns>
        /// <remarks>
        /// Si le service n'est pas présent, null est renvoyé.
        /// </remarks>
        protected T GetService<T>() where T : class, IService
        {
            // Returns null when the service is not in the session. The pass-through methods call
            // it directly without checking, so they then throw NullReferenceException.
            return EditionContext.GetService<T>();
        }

        /// <summary>
        /// Exposed as internal so that subclasses can read the patient and user ids without going
        /// through the public surface.
        /// </summary>
        internal EditionContext EditionContext { get { return m_moduleAPI.EditionContext; } }
        internal ModelEditorBase Model { get { return m_moduleAPI.Model; } }
    }
}
