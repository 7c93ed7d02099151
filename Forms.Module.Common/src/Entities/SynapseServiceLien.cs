using System.ComponentModel;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Has a single member, lienTest, so the enum's default value is that member.
    /// </summary>
    public enum SynapseServiceLien
    {
        [Description("Test")]
        lienTest
    }
}
