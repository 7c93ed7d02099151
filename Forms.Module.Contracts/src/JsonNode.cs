namespace Forms.Module.Contracts
{
    using System;
    using System.Runtime.Serialization;    
    using System.Text;

    /// <summary>
    /// Singleton node that writes the JSON literal true. The public constructor stays for
    /// serializers that need a parameterless constructor, so a deserialized value is a separate
    /// instance: compare by type, not by reference to Instance.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class TrueNode : DataNode
    {
        /// <summary>
        /// Instance unique de <see cref="TrueNode"/>
        /// </summary>
        public static TrueNode Instance => s_instance;

        /// <summary>
        /// Construit une instance de <see cref="TrueNode"/>
        /// </summary>
        public TrueNode()
        {
        }

        /// <summary>
        /// Sérialise le noeud en Json
        /// </summary>
        /// <param name="builder"></param>
        internal override void ToJSON(StringBuilder builder)
            => builder.Append("true");

        /// <summary>
        /// Instance unique
        /// </summary>
        private static readonly TrueNode s_instance = new TrueNode();
    }

    /// <summary>
    /// Singleton node that writes the JSON literal false. Deserialization bypasses Instance and
    /// makes new objects, so reference equality with Instance is not guaranteed.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class FalseNode : DataNode
    {
        /// <summary>
        /// Instance unique de <see cref="FalseNode"/>
        /// </summary>
        public static FalseNode Instance => s_instance;

        /// <summary>
        /// Construit une instance de <see cref="FalseNode"/>
        /// </summary>
        public FalseNode()
        {
        }

        /// <summary>
        /// Sérialise le noeud en Json
        /// </summary>
        /// <param name="builder"></param>
        internal override void ToJSON(StringBuilder builder)
            => builder.Append("false");

        /// <summary>
        /// Instance unique
        /// </summary>
        private static readonly FalseNode s_instance = new FalseNode();
    }

    /// <summary>
    /// Singleton node that writes the JSON literal null, an explicit JSON null value as distinct
    /// from a missing node. Deserialized copies are new instances, so test by type.
    /// </summary>
    [Serializable]
    [DataContract]
    public sealed class NullNode : DataNode
    {
        /// <summary>
        /// Instance unique de <see cref="NullNode"/>
        /// </summary>
        public static NullNode Instance => s_instance;

        /// <summary>
        /// Construit une instance de <see cref="NullNode"/>
        /// </summary>
        public NullNode()
        {
        }

        /// <summary>
        /// Sérialise le noeud en Json
        /// </summary>
        /// <param name="builder"></param>
        internal override void ToJSON(StringBuilder builder)
            => builder.Append("null");

        /// <summary>
        /// Instance unique
        /// </summary>
        private static readonly NullNode s_instance = new NullNode();
    }
}
