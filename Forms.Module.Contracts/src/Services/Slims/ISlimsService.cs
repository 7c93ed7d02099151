/*
 * Declares the Slims contract: it sends an XML string and reports the outcome as a Boolean.
 */
using System;

namespace Forms.Module.Contracts.Services.Slims
{
    public interface ISlimsService : IService
    {
        /// <summary>
        /// filiere is optional; callers that omit it get its declared default.
        /// </summary>
        Boolean Envoyer(String xml, String filiere = "");
    }
}
