using System;

namespace Forms.Module.Contracts.Services.Acte
{
    /// <summary>
    /// Source application and site fields shared by the DTOs.
    /// </summary>
    [Serializable]
    public class DtoBase
    {
        public string applicationCode { get; set; }
        public string applicationName { get; set; }
        public string siteCode { get; set; }
    }
}
