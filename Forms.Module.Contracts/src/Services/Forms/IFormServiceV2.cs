/*
 * Extends IFormService with a setter for an optional document Guid, where null is allowed.
 */
using System;

namespace Forms.Module.Contracts.Services.Forms
{
    public interface IFormServiceV2 : IFormService
    {
        void SetDocumentId(Guid? documentId);
    }
}
