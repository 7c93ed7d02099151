/*
 * Field bound to one nomenclature through NomenclatureId, with a Mandatory flag.
 */
using System;

namespace Forms.Module.Contracts
{
    public interface INomenclatureModelField : IModelField
    {
        bool Mandatory { get; }
        Guid NomenclatureId { get; }
    }
}
