/*
 * Access modes with French labels set through DescriptionAttribute; None, the zero value, is the
 * default.
 */
using System.ComponentModel;

namespace Forms.Module.Contracts
{
    public enum NomenclatureAccessMode
    {
        [Description("Non" )]
        None,
       
        [Description("Administrateur")]
        Admin,
        
        [Description("Tout le monde")]
        Everyone,
    }
}
