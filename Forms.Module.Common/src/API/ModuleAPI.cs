using Forms.Module.Common.Model;
using Forms.Module.Contracts;

namespace Forms.Module.Common.API
{
    /// <summary>
    /// Représente l'exposition des services du module aux forms. Les méthodes sont "plates" et servent de rupture avec les interfaces de service fines internes au module.
    /// </summary>
    public class ModuleAPI
    {
        /// <summary>
        /// One instance per opened form: it holds that form's edition context and model, and every
        /// service below reads them back through this object.
        /// </summary>
        private readonly EditionContext m_editionContext;
        private readonly ModelEditorBase m_model;
        private readonly EasilyService m_easilyService;
        private readonly BiologieService m_biologieService;
        private readonly BNAService m_bnaService;
        private readonly IPOPService m_ipopService;
        private readonly LoggerService m_loggerService;
        private readonly DominhoService m_dominhoService;
        private readonly LoaderService m_loaderService;
        private readonly MocasService m_mocasService;
        private readonly BelvotixService m_belvotixService;
        private readonly InterfaceService m_interfaceService;
        private readonly CapMaterniteService m_capMaterniteService;
        private readonly CapMedecinService m_capMedecinService;
        private readonly TempeteService m_tempeteService;
        private readonly PrescriptionService m_prescriptionService;
        private readonly PradService m_pradService;
        private readonly LivretService m_livretService;
        private readonly VSMService m_vsmService;
        private readonly CollemaraService m_collemaraService;
        private readonly ActivieService m_activieService;
        private readonly PmsiService m_pmsiService;
        private readonly ReferentielService m_referentielService;
        private readonly PieceJointeService m_pieceJointeService;
        private readonly ImagerieService m_imagerieService;
        private readonly StorageService m_storageService;
        private readonly AnesthesieService m_anesthesieService;
        private readonly RecueilDeDonneesService m_recueilDeDonneesService;
        private readonly TraitementFluxService m_traitementFluxService;
        private readonly TransmissionCibleeService m_transmissionCibleeService;
        private readonly SemanticService m_semanticService;
        private readonly CovidService m_covidService;
        private readonly DemandeAsynchroneService m_demandeAsynchroneService;
        private readonly SynapseService m_synapseService;
        private readonly UrgencesService m_urgenceService;
        private readonly SARAService m_saraService;

        private readonly Tools m_tools;

        public ModuleAPI(EditionContext editionContext, ModelEditorBase model)
        {
            // The context and model must be set before the services are built, because each
            // service reads them back through this instance.
            m_editionContext = editionContext;
            m_model = model;
            // Every service is created eagerly and at once, even if the form never uses it. None
            // does any work in its constructor, so their order does not matter.
            m_easilyService = new EasilyService(this);
            m_biologieService = new BiologieService(this);
            m_bnaService = new BNAService(this);
            m_ipopService = new IPOPService(this);
            m_loggerService = new LoggerService(this);
            m_dominhoService = new DominhoService(this);
            m_loaderService = new LoaderService(this);
            m_mocasService = new MocasService(this);
            m_belvotixService = new BelvotixService(this);
            m_interfaceService = new InterfaceService(this);
            m_capMaterniteService = new CapMaterniteService(this);
            m_capMedecinService = new CapMedecinService(this);
            m_tempeteService = new TempeteService(this);
            m_prescriptionService = new PrescriptionService(this);
            m_pradService = new PradService(this);
            m_livretService = new LivretService(this);
            m_vsmService = new VSMService(this);
            m_collemaraService = new CollemaraService(this);
            m_activieService = new ActivieService(this);
            m_pmsiService = new PmsiService(this);
            m_referentielService = new ReferentielService(this);
            m_pieceJointeService = new PieceJointeService(this);
            m_imagerieService = new ImagerieService(this);
            m_storageService = new StorageService(this);
            m_anesthesieService = new AnesthesieService(this);
            m_recueilDeDonneesService = new RecueilDeDonneesService(this);
            m_traitementFluxService = new TraitementFluxService(this);
            m_transmissionCibleeService = new TransmissionCibleeService(this);
            m_semanticService = new SemanticService(this);
            // Tools is created like the services and reaches the model and context through this
            // same instance.
            m_tools = new Tools(this);
            m_covidService = new CovidService(this);
            m_demandeAsynchroneService = new DemandeAsynchroneService(this);
            m_urgenceService = new UrgencesService(this);
            m_synapseService = new SynapseService(this);
            m_saraService = new SARAService(this);

        }

        /// <summary>
        /// Internal so that forms see only ContextData and the typed services, never the raw
        /// context or the model.
        /// </summary>
        internal EditionContext EditionContext { get { return m_editionContext; } }

        /// <summary>
        /// Retourne l'ensemble des informations du contexte d'ouverture dans lequel se trouve le formulaire.
        /// </summary>
        public ContextData ContextData { get { return m_editionContext.ContextData; } }

        /// <summary>
        /// Internal: used by Tools to reach the module descriptor for the CSV export.
        /// </summary>
        internal ModelEditorBase Model { get { return m_model; } }

        /// <summary>
        /// Méthodes pour manipuler EASILY.
        /// </summary>
        public EasilyService EasilyService { get { return m_easilyService; } }

        /// <summary>
        /// Méthodes pour manipuler les biologies.
        /// </summary>
        public BiologieService BiologieService { get { return m_biologieService; } }

        /// <summary>
        /// Méthodes pour manipuler le BNA.
        /// </summary>
        public BNAService BNAService { get { return m_bnaService; } }

        /// <summary>
        /// Méthodes pour manipuler le IPOP
        /// </summary>
        public IPOPService IPOPService { get { return m_ipopService; } }

        /// <summary>
        /// Méthodes pour utiliser les logs.
        /// </summary>
        public LoggerService LoggerService { get { return m_loggerService; } }

        /// <summary>
        /// Méthodes pour utiliser le Domino
        /// </summary>
        public DominhoService DominhoService { get { return m_dominhoService; } }

        /// <summary>
        /// Méthodes pour utiliser le Loader
        /// </summary>
        public LoaderService LoaderService { get { return m_loaderService; } }

        /// <summary>
        /// Méthodes pour utiliser le service Mocas
        /// </summary>
        public MocasService MocasService { get { return m_mocasService; } }

        /// <summary>
        /// Méthodes pour utiliser le service Belvotix
        /// </summary>
        public BelvotixService BelvotixService { get { return m_belvotixService; } }

        /// <summary>
        /// Méthodes pour le service interfaceService
        /// </summary>
        public InterfaceService InterfaceService { get { return m_interfaceService; } }

        /// <summary>
        /// Methode pour le service capMaterniteService
        /// </summary>
        public CapMaterniteService CapMaterniteService { get { return m_capMaterniteService; } }

        /// <summary>
        /// Methode pour le CapMedecinService
        /// </summary>
        public CapMedecinService CapMedecinService { get { return m_capMedecinService; } }

        /// <summary>
        /// Methode pour le TempeteService
        /// </summary>
        public TempeteService TempeteService { get { return m_tempeteService; } }

        /// <summary>
        /// Méthodes pour le PrescriptionService
        /// </summary>
        public PrescriptionService PrescriptionService { get { return m_prescriptionService; } }

        /// <summary>
        /// Méthodes pour le service pradService
        /// </summary>
        public PradService PradService { get { return m_pradService; } }

        /// <summary>
        /// Méthode pour le LivretService
        /// </summary>
        public LivretService LivretService { get { return m_livretService;  } }

        /// <summary>
        /// Méthode pour le VSM Service
        /// </summary>
        public VSMService VSMService { get { return m_vsmService; } }

        /// <summary>
        /// Méthode pour le service Collemara
        /// </summary>
        public CollemaraService CollemaraService { get { return m_collemaraService; } }

        /// <summary>
        /// Méthode pour le service Activie
        /// </summary>
        public ActivieService ActivieService { get { return m_activieService; } }

        /// <summary>
        /// Méthode pour le service Pmsi
        /// </summary>
        public PmsiService PmsiService { get { return m_pmsiService; } }

        /// <summary>
        /// Méthode pour le service Referentiel
        /// </summary>
        public ReferentielService ReferentielService { get { return m_referentielService; } }

        /// <summary>
        /// Methode pour le service PieceJointe
        /// </summary>
        public PieceJointeService PieceJointeService { get { return m_pieceJointeService; } }

        /// <summary>
        /// Methode pour le service Imagerie
        /// </summary>
        public ImagerieService ImagerieService { get { return m_imagerieService; } }

        /// <summary>
        /// Tools
        /// </summary>
        public Tools Tools { get { return m_tools; } }

        /// <summary>
        /// Méthode pour le service Storage
        /// </summary>
        public StorageService StorageService { get { return m_storageService; } }

        /// <summary>
        /// Méthode pour le service Anesthesie
        /// </summary>
        public AnesthesieService AnesthesieService { get { return m_anesthesieService; } }

        /// <summary>
        /// Methode pour le service RecueilDonnees
        /// </summary>
        public RecueilDeDonneesService RecueuilDeDonneesService { get { return m_recueilDeDonneesService; } }

        /// <summary>
        /// Méthode pour le service TraitementFlux
        /// </summary>
        public TraitementFluxService TraitementFluxService { get { return m_traitementFluxService; } }

        /// <summary>
        /// Methode pour le service TransmissionCiblee
        /// </summary>
        public TransmissionCibleeService TransmissionCibleeService { get { return m_transmissionCibleeService; } }

        /// <summary>
        /// Methode pour le service Semantique
        /// </summary>
        public SemanticService SemanticService { get { return m_semanticService; } }

        /// <summary>
        /// Methode pour le service COVID
        /// </summary>
        public CovidService CovidService { get { return m_covidService; } }

        /// <summary>
        /// Méthode pour le service DemandeAsynchrone
        /// </summary>
        public DemandeAsynchroneService DemandeAsynchroneService { get { return m_demandeAsynchroneService; } }

        /// <summary>
        /// Méthode pour le service Synpase
        /// </summary>
        public SynapseService SynapseService { get { return m_synapseService; } }

        /// <summary>
        /// Méthode pour le service Urgences
        /// </summary>
        public UrgencesService UrgencesService { get { return m_urgenceService; } }

        /// <summary>
        /// Méthode pour le service Sara
        /// </summary>
        public SARAService SARAService { get { return m_saraService; } }
    }
}
