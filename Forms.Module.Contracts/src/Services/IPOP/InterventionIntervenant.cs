/*
 * Serializable participant entry, used in the Intervention and InterventionV2 lists. It holds an
 * optional IntervenantId, short and full names, an IntervenantType, and the RoleOperatoire,
 * SousType and Type enums.
 */
using System;

namespace Forms.Module.Contracts.Services.IPOP
{
    [Serializable]
    public class InterventionIntervenant
    {
        public int? IntervenantId { get; set; }

        public string IntervenantNomCourt { get; set; }

        public string IntervenantNomPrenom { get; set; }

        public IntervenantType IntervenantType { get; set; }

        public RessourceRoleOperatoire RoleOperatoire { get; set; }

        public RessourceSousType SousType { get; set; }

        public RessourceType Type { get; set; }
    }
}
