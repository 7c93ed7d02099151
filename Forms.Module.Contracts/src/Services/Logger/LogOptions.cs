/*
 * Sealed serializable bundle of logging inputs: the source Type, a message, an optional exception,
 * intervenant id and name, and a site code.
 */
using System;

namespace Forms.Module.Contracts.Services.Logger
{
    [Serializable]
    public sealed class LogOptions
    {
        public Type Source { get; set; }

        public string Message { get; set; }

        public Exception Exception { get; set; }

        public int? IntervenantId { get; set; }

        public string IntervenantName { get; set; }

        public string SiteCode { get; set; }
    }
}
