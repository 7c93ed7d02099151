/*
 * Two data-contract members; each is marked EnumMember, so both serialize by their names.
 */
using System.Runtime.Serialization;

namespace Forms.Module.Contracts
{
    [DataContract]
    public enum DiagType
    {
        [EnumMember]
        Diagnostic,

        [EnumMember]
        ActeReeducation
    }
}
