using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Forms.Module.Contracts.Services.Easily;
using Forms.Module.Contracts.Services.IPOP;

namespace Forms.Module.Contracts.Services.Anesthesie
{
    /// <summary>
    /// Flat record of one anesthesia consultation form; public fields rather than properties, so
    /// XmlSerializer and binary serialization both see every member by name.
    /// </summary>
    [Serializable]
    public class ConsultationAnesthesie
    {
        /// <summary>
        /// Value-type ids default to 0 when absent, so 0 cannot be told apart from "not set".
        /// </summary>
        public int patientId;
        public int ficheId;

        public string service_demandeur_bloc;

        public string service_hospitalisation;

        public string bloc_operatoire_bloc;

        public string commentaires;

        public string histoire_actuelle;

        public string venues;

        public string venue_type;

        public string traitement_complement_info;

        public string resume;

        public string intervenant_vpa_txt;

        public string commentaire_visite;

        public string confirmation_technique_anesthesique;

        public string pre_anesthesie_observation;

        public string strategie_anesthesie_proposee;

        public string intervenant_txt;

        public string condition_demandee_iades;

        public string service_demandeur;

        public string service_demandeur_txt;

        public string type_intervention;

        public string cote_operer;

        public string bloc_operatoire;

        public string bloc_salle;

        public string duree_prevue;

        public string risque_hemoragique;

        public string position;

        public string METs;

        public string NYHA;

        public string NYHACode;

        public string mallampati;

        public string mobilite_cervicale;

        public string ouverture_bucale;

        public string dtm;

        public string profil_patient;

        public string prediction_ventilation_masque;

        public string necessite_un_bilan_hemostase;

        public string groupe_sanguin;

        public string rhesus;

        public string nb_determ;

        public string VHB;

        public string VIH;

        public string RAI;

        public string commentaire_rai;

        public string VHC;

        public string antibioprophylaxie;

        public string autorisation_d_operer;

        public string ALR;

        public string ALRCode;

        public string ASA;

        /// <summary>
        /// Kept for deserializing older records; incl_risque_infectieux holds the list form of this
        /// data.
        /// </summary>
        [Obsolete]
        public string risque_infectieux;

        public string nomen_protocole_anesthesie;

        public string nomen_strategie_anesthesie_proposee;

        public string nomen_infos_patient;

        public string nomen_acces_voies_aeriennes;

        public string nomen_equipements;

        public string nomen_consigne_preop;

        public string nomen_antibioprophylaxie;

        public string nomen_anagesie_postoperatoire;

        public string risque_septique;

        public string vpa_bracelet_rouge;

        public string intubation_ventilation_txt;

        public string ambulatoire_txt;

        public string score_lee;

        public string score_vpop;

        public string score_apfel;

        /// <summary>
        /// Nullable dates stay null when the form leaves them empty instead of taking
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? date_hospitalisation;

        public DateTime? date_intervention;

        public DateTime? date_RAI;

        public DateTime? date_vpa;

        public DateTime? date_admission_prevue;

        public DateTime? date;

        /// <summary>
        /// Non-nullable flags read as false when missing, so an unanswered checkbox and a "no" look
        /// the same.
        /// </summary>
        public bool visibilite_service_demandeur;

        public bool visibilite_bloc_operatoire;

        public bool hospitalisation_conventionelle;

        public bool ambulatoire;

        public bool urgence;

        public bool salon_accueil;

        public bool prescription_import;

        public bool risque_inhalation;

        public bool risque_intubation_difficile;

        public bool ventilation_masque_difficile;

        public bool nausees_vomissements;

        public bool reanimation_prolongee;

        public bool pas_de_risque_particulier;

        public bool anaphylaxie;

        public bool saignements_prolonges_lors_coupure_ou_chirurgie;

        public bool tendance_aux_hematomes_spontanes_ou_apparition_facile;

        public bool antecedent_familial_coagulopathie;

        public bool regles_abondantes_ou_prolongees;

        public bool gingivorrhagies_frequentes;

        public bool epistaxis_prolonge;

        public bool interrogatoire_normal;

        public bool RAI_a_refaire_avant_intervention;

        public bool conclusion_systeme;

        public bool affichage_sous_fiche;

        public bool bilan_en_attente;

        public bool bilan_complet;

        public bool RAS_depuis_CS;

        public bool autotransfusion;

        public bool estomac_plein;

        public bool USC;

        public bool SSPI;

        public bool reanimation;

        public bool demande_validee;

        public bool chambre;

        public bool champsImportes;

        public bool service;

        public bool video_laryngoscopie;

        public bool barbe;

        public bool imc_plus_26;

        public bool age_plus_55_ans;

        public bool edente;

        public bool difficulte_protrusion;

        public bool ronfleur;

        public bool ronfle_til_plus_moitie_nuit;

        public bool ronfle_til_bruyamment;

        public bool s_arete_t_il_de_respirer;

        public bool lutte_t_il_respirer;

        public bool votre_enfant_se_reveille_til_matin;

        public bool bris_dentaire;

        public bool hyperthermie_maligne;

        public bool hemorragie;

        public bool asa_stabilise;

        public bool bon_niveau_comprehension;

        public bool ambulatoire_telephone;

        public bool accord_patient_prise_en_charge;

        public bool adulte_le_soir;

        public bool ambulatoire_accompagnant;

        public bool sau_dispo_moins_30;

        public bool a_jeun_total_6h;

        public bool pas_solide_depuis_6h;

        public bool pas_liquide_clair_2h;

        public bool solide_lait_6h;

        public bool lait_1er_age_4h;

        public bool allaitement_maternel_3h;

        public bool eau_jus_pomme_1h;

        /// <summary>
        /// Nullable so an absent code stays null rather than reading as 0.
        /// </summary>
        public int? unite_fonctionnel_hebergement_code;

        public int? prescription_venue_id;
        public int? prescription_sejour_id;
        public string centre_responsabilite_code;
        public string centre_responsabilite_libelle;

        public int? FC;

        public int? PAS;

        public int? PAD;

        public int? SpO2;

        public int? age_marche;

        public int? intervention_liee_id;

        public int? venue_en_cours;

        public int? intervention_statut;

        public int? delais_hospitalisation_intervention;

        public int? tracheotomie;

        public int? autorisee_non_autorisee;

        /// <summary>
        /// Decimal, unlike the int hebergement code above; the two unit codes are not
        /// interchangeable types.
        /// </summary>
        public decimal? unite_fonctionnel_medicale_code;

        /// <summary>
        /// Height, weight, BMI and surface are stored as entered; nothing here recomputes imc or
        /// surface_corporelle from taille and poids.
        /// </summary>
        public decimal? taille;

        public decimal? poids;

        public decimal? surface_corporelle;

        public decimal? imc;

        public decimal? PAM;

        public decimal? vt;

        /// <summary>
        /// Time of day from which fasting starts, held as an offset rather than a full date.
        /// </summary>
        public TimeSpan? a_jeun_a_partir_de;

        public string synthese_vpa;

        public bool consult_grossesse_oui_non;
        
        public decimal? poids_avant_grossesse;

        public string poids_avant_grossesse_txt;

        public decimal? score_pogo;
        public bool patient_transfuse;
        public string transfusion_plusoumoins_six_mois;
        public string patient_transfuse_txt;
        public bool carte_groupe_sanguin_valide;
        public string carte_groupe_sanguin_format_txt;
        public string carte_groupe_sanguin_format;


        /// <summary>
        /// Single intervenants start null; code reading them must check for null.
        /// </summary>
        public Intervenant intervenant;

        public Intervenant intervenant_vpa;

        /// <summary>
        /// These three lists have no initializer and are null until assigned, unlike the lists
        /// below.
        /// </summary>
        public List<Intervenant> incl_anesthesiste_consultation;

        public List<Intervenant> incl_operateurs_prevus;

        public List<Intervenant> incl_iades;

        /// <summary>
        /// Initialized to empty lists so callers can add items without a null check; a deserializer
        /// may still replace them.
        /// </summary>
        public List<SaisieTexteSimple> incl_elements_important = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_information_patient = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_strategie_proposee = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_strategie_transfusionnelle = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_protocole_anesthesie = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_premedication = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_antibioprophylaxie = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_analgesie_postoperatoire = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_acces_voies_aeriennes = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_equipement = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_consignes_preop_et_confusion_colloque = new List<SaisieTexteSimple>();

        public List<SaisieTexteSimple> incl_traitements_de_fond = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_services_hospitalisation = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_indications_chirurgicales = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_prothese = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> etat_buccodentaire = new List<SaisieTexteSimple>();
        public List<SaisieTexteSimple> incl_risque_infectieux = new List<SaisieTexteSimple>();

        public List<SaiseTexteDate> incl_examen_cardio_respiratoire = new List<SaiseTexteDate>();
        public List<SaiseTexteDate> incl_examen_general = new List<SaiseTexteDate>();
        public List<SaiseTexteDate> incl_examen_vaisseaux = new List<SaiseTexteDate>();
        public List<SaiseTexteDate> incl_risques_specifiques = new List<SaiseTexteDate>();
        public List<SaiseTexteDate> incl_relais = new List<SaiseTexteDate>();
        public List<SaiseTexteDate> incl_complications_perioperatoires_anterieures = new List<SaiseTexteDate>();

        public List<Antecedent> incl_anamnese = new List<Antecedent>();

        public List<FacteurRisqueAntecedent> incl_facteurs_risques = new List<FacteurRisqueAntecedent>();

        public List<Intervention> incl_type_intervention_prevues = new List<Intervention>();

        public List<Intervention> incl_interventions_all = new List<Intervention>();

        public List<Sejour> incl_sejours = new List<Sejour>();

        public List<Venue> liste_venues = new List<Venue>();
    }
}
