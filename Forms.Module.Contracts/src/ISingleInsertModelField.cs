/*
 * Field exposing a set of models, with no count bounds unlike IMultipleInsertModelField.
 */
using System.Collections.Generic;

namespace Forms.Module.Contracts
{
    public interface ISingleInsertModelField : IModelField
    {
        IEnumerable<IModel> Models { get; }
    }
}
