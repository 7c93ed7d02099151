/*
 * Page kinds with display labels. Default is value 2, so default(PageType) is Synthesis, not
 * Default.
 */
using System.ComponentModel;

namespace Forms.Module.Contracts
{
    public enum PageType
    {
        [Description("Synthèse")]
        Synthesis,
       
        [Description("Worklist")]
        Worklist,
        
       [Description("Classique")]
        Default
    }
}
