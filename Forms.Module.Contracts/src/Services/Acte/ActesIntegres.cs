using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// Bundle sent for invoicing: the intervention, the patient, the stay and the billed act lists.
    /// </summary>
    [Serializable]
    public class ActesIntegres
    {
        public List<CcamDto> CCAMs { get; set; }

        public InterventionDto Intervention { get; set; }

        public List<LppDto> LPPs { get; set; }

        public List<NgapDto> NGAPs { get; set; }

        public PatientDto Patient { get; set; }

        public List<UcdDto> UCDs { get; set; }

        public VenueDto Venue { get; set; }
    }
}
