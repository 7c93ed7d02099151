/*
 * Serializable response shapes for result requests. DemandesResultat wraps a list of
 * DemandeResultat entries beside an Error string. Each DemandeResultat describes one request with
 * the patient's identity, the requesting unit, laboratory details, report text, status and
 * optional attachments. Audio recordings and attached files appear as ResultatWav and
 * ResultatFichierJoint items, which hold only an identifier and an extension, not the content
 * itself.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Biologie
{
    [Serializable]
    public class DemandesResultat
    {
        /// <summary>
        /// Messages d'erreur
        /// </summary>
        public string Error { get; set; }

        public List<DemandeResultat> ListeDemandeResultat { get; set; }
    }

    [Serializable]
    public class DemandeResultat
    {
        /// <summary>
        /// Si le compte rendu est audio
        /// </summary>
        public bool IsCompteRenduAudio { get; set; }

        public string CrLibelle { get; set; }

        public List<ResultatWav> ListFicherSons { get; set; }

        public string UrlPacs { get; set; }

        public List<ResultatFichierJoint> ListFichierJoints { get; set; }

        public string IdPieceJointe { get; set; }

        public string PieceJointeExtension { get; set; }

        public string DemLibelleUf { get; set; }

        /// <summary>
        /// PatDateNaissance, DemDateTraitement, DemDateEdition and DemDatePrelevement are
        /// non-nullable, so an unset value reads as DateTime.MinValue rather than null; only
        /// DemDateReception can be null.
        /// </summary>
        public DateTime PatDateNaissance { get; set; }

        public string PatientIPP { get; set; }

        public string PatNomNaissance { get; set; }

        public string PatPrenom { get; set; }

        public Sexe PatientSexe { get; set; }

        public string PatientNom { get; set; }

        public string NumeroVenue { get; set; }

        public string DemCodeUf { get; set; }

        public string DemCompteRendu { get; set; }

        public string DemLibelle { get; set; }

        public DateTime DemDateTraitement { get; set; }

        public bool DemResConf { get; set; }

        public string DemNomPresc { get; set; }

        public string DemLabTelephone { get; set; }

        public DateTime DemDateEdition { get; set; }

        public string DemLocalisationLabo { get; set; }

        public string DemAdresseLabo { get; set; }

        public string Extention { get; set; }

        public int DemDpr { get; set; }

        public DateTime DemDatePrelevement { get; set; }

        public DateTime? DemDateReception { get; set; }

        public StatutResultat StatutResultat { get; set; }

        /// <summary>
        /// GuidFic is nullable, so a missing file identifier can be told apart from Guid.Empty.
        /// </summary>
        public Guid? GuidFic { get; set; }
    }

    [Serializable]
    public class ResultatWav
    {
        public string WavId { get; set; }

        public string Extention { get; set; }

        /// <summary>
        /// Each audio item has its own Error field, separate from the Error on DemandesResultat.
        /// </summary>
        public string Error { get; set; }
    }

    [Serializable]
    public class ResultatFichierJoint
    {
        public int JointId { get; set; }

        public string Extention { get; set; }
    }
}
