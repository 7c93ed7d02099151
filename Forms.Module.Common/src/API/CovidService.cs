using Forms.Module.Contracts.Services.Covid;

namespace Forms.Module.Common.API {
    /// <summary>
    /// Service permettant d'intéragir avec les articles liés à la crise sanitaire.
    /// </summary>
    public sealed class CovidService : ModuleAPIService {

        public CovidService(ModuleAPI moduleAPI) : base(moduleAPI) {
        }

        /// <summary>
        /// Transmet les cas contact du patient confirmé pour la fiche en cours d'édition.
        /// </summary>
        /// <param name="pcc">Le patient confirmé.</param>
        public void TransmettreCasContact(PatientConfirmeCovid pcc) {
            // The user and record ids come from the current edition context, not from the caller,
            // so this works only while a record is being edited.
            GetService<IServiceCovid>().TransmettreCasContact(EditionContext.ContextData.UserId, EditionContext.ContextData.FicheId, pcc);
        }

    }
}
