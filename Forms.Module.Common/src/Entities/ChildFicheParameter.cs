/*
 * Adds its own visitor dispatch to DefaultStatementParameter. ReadData and SetParent only defer to
 * the base, which loads Name and Value from XML.
 */
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public sealed class ChildFicheParameter : DefaultStatementParameter
    {
        /// <summary>
        /// Computes the same value as the base FilteredName. This declaration hides the base
        /// property, so both return Utils.FilterName(Name).
        /// </summary>
        public string FilteredName
        {
            get { return Utils.FilterName(Name); }
        }

        internal ChildFicheParameter(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
