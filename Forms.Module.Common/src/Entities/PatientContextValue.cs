/*
 * Holds one patient context value as four Expression parts (condition, value, date, custom type)
 * plus a PatientContextValueType enum. ReadData fills all five from the XML element before handing
 * off to Entity. SetParent, run afterwards, attaches each non-null expression to this entity.
 * Accept routes visitors and switches to the PatientContextValue overload.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente une valeur de contexte patient
    /// </summary>
    public sealed class PatientContextValue : Entity
    {
        private Expression m_Condition;
        private Expression m_Value;
        private Expression m_Date;
        private PatientContextValueType m_Type;
        private Expression m_CustomType;

        internal PatientContextValue(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // ReadEntity is given null as the default, so each expression is parented only when
            // present; the Type enum needs no parent.
            if (m_Condition != null)
                m_Condition.SetParent(this);
            if (m_Value != null)
                m_Value.SetParent(this);
            if (m_Date != null)
                m_Date.SetParent(this);
            if (m_CustomType != null)
                m_CustomType.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Own fields are read before base.ReadData, so Entity's data is read last.
            m_Condition = ReadEntity<Expression>(this, entities, element, "Condition", null);
            m_Value = ReadEntity<Expression>(this, entities, element, "Value", null);
            m_Date = ReadEntity<Expression>(this, entities, element, "Date", null);
            // PatientContextValueType.Null is the default passed here; it is an enum member, not a
            // null reference.
            m_Type = ReadEnum(this, entities, element, "Type", PatientContextValueType.Null);
            m_CustomType = ReadEntity<Expression>(this, entities, element, "CustomType", null);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit l'expression qui enregistre la valeur
        /// </summary>
        public Expression Condition
        {
            get { return m_Condition; }
            set { m_Condition = value; }
        }

        /// <summary>
        /// Obtient ou définit la valeur
        /// </summary>
        public Expression Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// Obtient ou définit l'expression date de la valeur
        /// </summary>
        public Expression Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }

        /// <summary>
        /// Obtient ou définit le type de valeur
        /// </summary>
        public PatientContextValueType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// Obtient ou définit le type de valeur personnalisé
        /// </summary>
        public Expression CustomType
        {
            get { return m_CustomType; }
            // Plain assignment; the new expression is not parented until SetParent runs again.
            set { m_CustomType = value; }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            // The static type of this is PatientContextValue, so the matching Visit overload is
            // chosen without a cast.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
