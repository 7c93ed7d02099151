/*
 * Field exposing several models, bounded by int MinCount and MaxCount values.
 */
using System.Collections.Generic;

namespace Forms.Module.Contracts
{
    public interface IMultipleInsertModelField : IModelField
    {
        IEnumerable<IModel> Models { get; }
        int MinCount { get; }
        int MaxCount { get; }
    }
}
