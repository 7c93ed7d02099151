/*
 * Serializable filter over BelvotixDocument fields: every criterion is a nullable value or a
 * reference type, so each can be left null.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public sealed class BelvotixQuery
    {
        public BelvotixDocumentConfidentiel? Confidentiel { get; set; }
        public Boolean? Diffusable { get; set; }
        public Guid[] DocumentIds { get; set; }
        public Int32[] EmetteursIds { get; set; }
        /// <summary>
        /// StartTime and EndTime are independent nullable bounds; nothing here checks their order.
        /// </summary>
        public DateTime? EndTime { get; set; }
        public BelvotixDocumentEtat? Etat { get; set; }
        public Boolean? Important { get; set; }
        public Guid[] ParentIds { get; set; }
        public Int32[] PatientIds { get; set; }
        public Boolean? SourceEasily { get; set; }
        public DateTime? StartTime { get; set; }
        /// <summary>
        /// A List, while the other id sets are arrays.
        /// </summary>
        public List<Int32> TypeCodes { get; set; }
    }
}
