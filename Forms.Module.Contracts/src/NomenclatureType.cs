/*
 * Nomenclature kinds with French display labels; Simple is the zero default and Practician is 2.
 */
using System.ComponentModel;

namespace Forms.Module.Contracts
{
    public enum NomenclatureType
    {
        [Description("Simple")]
        Simple,
        
        [Description("Avancée")]
        Advanced,
        
        [Description("Intervenant")]
        Practician
    }
}
