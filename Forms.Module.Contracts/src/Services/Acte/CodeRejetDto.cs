using System;

namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// Rejection reason with a severity level.
    /// </summary>
    [Serializable]
    public class CodeRejetDto
    {
        public string code { get; set; }
        public string description { get; set; }
        public string detail { get; set; }

        public SeveriteRejetEnum severite { get; set; }
    }
}
