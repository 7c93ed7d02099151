/*
 * Base for named statement parameters: a Name string and a Value expression, both read from XML.
 * FilteredName passes Name through Utils.FilterName, and SetParent links Value back to this
 * parameter when it is present.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    public abstract class DefaultStatementParameter : Entity
    {
        #region Fields

        private string m_Name;
        private Expression m_Value;

        #endregion

        #region Properties

        public string FilteredName
        {
            get { return Utils.FilterName(Name); }
        }

        #endregion

        internal DefaultStatementParameter(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Value != null)
            {
                m_Value.SetParent(this);
            }
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            // Name defaults to the empty string and Value to null. As a result, FilteredName
            // receives an empty string rather than null when the XML has no Name.
            m_Name = ReadString(this, entities, element, "Name", string.Empty);
            m_Value = ReadEntity<Expression>(this, entities, element, "Value", null);
            base.ReadData(entities, element);
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public Expression Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
    }
}
