/*
 * Lets forms queue flux-processing requests of three kinds: FTP, folder and mail. Each kind goes
 * to its own service interface, fetched from the session on every call. The caller supplies the
 * intervenant id, so the opening context's user is not used here.
 */
using Forms.Module.Contracts.Services.TraitementFlux;

namespace Forms.Module.Common.API
{
    public sealed class TraitementFluxService : ModuleAPIService
    {
        public TraitementFluxService(ModuleAPI moduleAPI) : base(moduleAPI)
        {
        }

        public void CreerDemandeTraitementFluxFTP(int intervenantId, byte[] data, ParametrageFluxFTP parametrageFTP)
        {
            GetService<IFluxFTPService>().CreerDemandeTraitementFluxFTP(intervenantId, data, parametrageFTP);
        }

        public void CreerDemandeTraitementFluxDossier(int intervenantId, byte[] data, ParametrageFluxDossier parametrageDossier)
        {
            GetService<IFluxDossierService>().CreerDemandeTraitementFluxDossier(intervenantId, data, parametrageDossier);
        }

        /// <summary>
        /// This overload adds two file flags. They are passed on unchanged, so their effect is
        /// decided by IFluxDossierService.
        /// </summary>
        public void CreerDemandeTraitementFluxDossier(int intervenantId, byte[] data, ParametrageFluxDossier parametrageDossier, bool fichierOK, bool fichierOKSansExtension)
        {
            GetService<IFluxDossierService>().CreerDemandeTraitementFluxDossier(intervenantId, data, parametrageDossier, fichierOK, fichierOKSansExtension);
        }

        /// <summary>
        /// Mail requests carry no byte payload, only the parameter set.
        /// </summary>
        public void CreerDemandeTraitementFluxEnvoiMail(int intervenantId, ParametrageFluxEnvoiMail parametrageEnvoiMail)
        {
            GetService<IFluxEnvoiMailService>().CreerDemandeTraitementFluxEnvoiMail(intervenantId, parametrageEnvoiMail);
        }
    }
}
