/*
 * Form service that also returns the Intervenant list for its practicians.
 */
using System.Collections.Generic;
using Forms.Module.Contracts.Services.Easily;

namespace Forms.Module.Contracts.Services.Forms
{
    public interface IPracticiansService : IFormService
    {
        List<Intervenant> GetPracticians();
    }
}
