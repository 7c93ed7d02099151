/*
 * Serializable definition of a DPC code: Libelle, a TypeDictionnaireDPC kind, and an optional unit
 * given both as UniteId and as UniteLibelle text.
 */
namespace Forms.Module.Contracts.Services.Easily
{
    using System;

    [Serializable]
    public sealed class DictionnaireDPC
    {
        public String Code { get; set; }
        public String Libelle { get; set; }
        public TypeDictionnaireDPC TypeDictionnaireDPC { get; set; }
        public Int32? UniteId { get; set; }
        public String UniteLibelle { get; set; }
    }

}
