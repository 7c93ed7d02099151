/*
 * Adds to INomenclatureService a setter that takes the nomenclature element Guid.
 */
using System;

namespace Forms.Module.Contracts.Services.Forms
{
    public interface INomclatureServiceV2 : INomenclatureService
    {
        void SetNomenclatureElementId(Guid nomenclatureElementId);
    }

}
