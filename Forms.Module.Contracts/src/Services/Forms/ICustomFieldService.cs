/*
 * Form service that also returns the list of CustomField entries it exposes.
 */
using Forms.Module.Contracts.Services.Easily;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Services.Forms
{
    public interface ICustomFieldService : IFormService
    {
        List<CustomField> GetCustomFields();
    }
}
