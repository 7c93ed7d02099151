/*
 * Procedure code families under a DataContract; the order differs from CollecteurActeType, where
 * Ucd is 4 rather than 0.
 */
using System.Runtime.Serialization;

namespace Forms.Module.Contracts
{
    [DataContract]
    public enum ProcedureType
    {
        [EnumMember] UCD,
        [EnumMember] LPP,
        [EnumMember] CCAM,
        [EnumMember] NGAP
    }
}
