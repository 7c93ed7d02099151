using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Forms.Module.Contracts.Services.CapMedecin
{
    /// <summary>
    /// Gives access to patient photos and to the patient notes written by staff. Every call takes
    /// the calling intervenantId, and GetMotsPatient also takes a CR code, so the service can
    /// filter results for that caller.
    /// </summary>
    public interface ICapMedecinService : IService
    {
        /// <summary>
        /// Renvoi la liste des images trouvées pour un patient.
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="patientId"></param>
        /// <param name="intervenantId"></param>
        /// <returns></returns>
        /// <remarks>FR216353</remarks>
        List<Photo> GetPhotosByPatient(string siteCode, int patientId, int intervenantId);

        /// <summary>
        /// Renvoi l'image stockée au format base64.
        /// </summary>
        /// <param name="siteCode"></param>
        /// <param name="photoId"></param>
        /// <param name="intervenantId"></param>
        /// <param name="isPourMiniature"></param>
        /// <returns></returns>
        /// <remarks>FR216353</remarks>
        byte[] GetImage64FromPhoto(string siteCode, int photoId, int intervenantId, bool isPourMiniature);

        /// <summary>
        /// Récupère les mots patient créés par des intervenants du SIH pour un patient.
        /// </summary>
        /// <param name="patientId"></param>
        /// <param name="intervenantId"></param>
        /// <param name="typeMot"></param>
        /// <param name="idVenue"></param>
        /// <param name="crCode"></param>
        /// <returns>Tableau de MotSuivi ou MotContinuiteSoin</returns>
        /// <remarks>FR350048</remarks>
        MotPatient[] GetMotsPatient(int patientId, int intervenantId, TypeMotPatient typeMot, string idVenue, string crCode);
    }

    /// <summary>
    /// Selects which kind of note GetMotsPatient returns. The members have no explicit values, so
    /// MotSuivi is 0 and MotContinuiteSoin is 1, and reordering them changes those values.
    /// </summary>
    [DataContract]
    public enum TypeMotPatient
    {
        [EnumMember]
        MotSuivi,
        [EnumMember]
        MotContinuiteSoin
    }

    /// <summary>
    /// The values are explicit so that renaming or reordering members keeps 0, 1 and 2 stable
    /// across the data contract.
    /// </summary>
    [DataContract]
    public enum VisibiliteMotPatient
    {
        [EnumMember]
        Public = 0,

        [EnumMember]
        PriveIntervenant = 1,

        [EnumMember]
        PriveService = 2
    }
}
