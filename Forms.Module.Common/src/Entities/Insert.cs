/*
 * Models a sub-part as a Document subtype carrying a description, a title expression, a visibility
 * expression and an ignore flag. ReadData loads these from XML before passing the element on to
 * the base ReadData. SetParent then attaches the two expressions to this insert so that they sit
 * below it in the entity tree.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Sous-partie d'un document
    /// </summary>
    public sealed class Insert : Document
    {
        private string m_Description;
        private Expression m_Title;
        private Expression m_Visibility;
        private bool m_IsIgnored;

        /// <summary>
        /// Computed from Name through Utils.FilterName on every read; nothing is stored, so the
        /// value follows any change to Name.
        /// </summary>
        public string FilteredName
        {
            get { return Utils.FilterName(Name); }
        }

        internal Insert(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Title and Visibility are optional; a null expression is skipped rather than
            // re-parented.
            if (m_Title != null)
                m_Title.SetParent(this);
            if (m_Visibility != null)
                m_Visibility.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Description defaults to an empty string, the expressions to null, and IsIgnored to
            // false.
            m_Description = ReadString(this, entities, element, "Description", string.Empty);
            m_Title = ReadEntity<Expression>(this, entities, element, "Title", null);
            m_Visibility = ReadEntity<Expression>(this, entities, element, "Visibility", null);
            m_IsIgnored = ReadBool(this, entities, element, "IsIgnored", false);
            base.ReadData(entities, element);
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public Expression Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }

        public Expression Visibility
        {
            get { return m_Visibility; }
            set { m_Visibility = value; }
        }

        public bool IsIgnored
        {
            get { return m_IsIgnored; }
            set { m_IsIgnored = value; }
        }

        #region Visitor
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IEntitySwitch<T> s) { return s.Get(this); }
        #endregion
    }
}
