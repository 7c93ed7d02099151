/*
 * Lets forms read a stored file, identified by a Guid, as a string. Both methods forward to the
 * session's IStorageService and differ only in the boolean they pass.
 */
using System;
using Forms.Module.Contracts.Services.Storage;

namespace Forms.Module.Common.API
{
    public sealed class StorageService : ModuleAPIService
    {
        public StorageService(ModuleAPI moduleAPI) : base(moduleAPI)
        {
        }

        public string GetFileAsString(Guid fileId)
        {
            return GetService<IStorageService>().GetFileAsString(fileId, false);
        }

        /// <summary>
        /// Same call as GetFileAsString, but it passes true instead of false.
        /// </summary>
        public string GetFileAsStringAndDelete(Guid fileId)
        {
            return GetService<IStorageService>().GetFileAsString(fileId, true);
        }
    }
}
