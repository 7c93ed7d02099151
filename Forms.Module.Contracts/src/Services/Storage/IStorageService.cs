/*
 * Declares the storage contract for reading a file by Guid, as raw bytes or as a string.
 */
using System;

namespace Forms.Module.Contracts.Services.Storage
{
    public interface IStorageService : IService
    {
        byte[] GetBytes(Guid fileId);
        /// <summary>
        /// The delete flag is passed with the read.
        /// </summary>
        String GetFileAsString(Guid fileId, bool delete);
    }
}
