/*
 * Exposes patient photos and patient words from ICapMedecinService. Photos are fetched with the
 * site code and user taken from EditionContext.ContextData. Word lookups take the user from the
 * context and copy the service result into a List.
 */
using System.Linq;
using Forms.Module.Contracts.Services.CapMedecin;
using Forms.Utilities.Services;
using System.Collections.Generic;
using Forms.Module.Common.Entities;

namespace Forms.Module.Common.API
{
    public sealed class CapMedecinService : ModuleAPIService
    {
        public CapMedecinService(ModuleAPI moduleAPI)
            : base(moduleAPI)
        {
        }

        public List<Photo> GetPhotosByPatient(int patientId)
        {
            // The caller gives only the patient. The site code and user id come from the current
            // edition context.
            return GetService<ICapMedecinService>().GetPhotosByPatient(EditionContext.ContextData.SiteCode, patientId, EditionContext.ContextData.UserId);
        }

        public List<MotPatient> GetMotsPatient(int patientId, TypeMotPatient typeMot, string idVenue, string crCode)
        {
            var res = GetService<ICapMedecinService>().GetMotsPatient(patientId, EditionContext.ContextData.UserId, typeMot, idVenue, crCode);
            // A null from the service is returned as null, not as an empty list, because ToList on
            // null would throw.
            if (res == null) return null;
            return res.ToList();
        }
    }
}
