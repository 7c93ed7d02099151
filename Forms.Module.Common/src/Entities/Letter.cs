/*
 * Describes a letter module item with a label, a uniqueness flag and a description read from XML.
 * It presents the letter as a Forms.Module.Contracts.IForm that has no model and no views.
 * Consumers can tell it apart from other forms through IsLetter, which is fixed to true.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Lettre
    /// </summary>
    public sealed class Letter : ModuleItem, Forms.Module.Contracts.IForm
    {
        private string m_Label;
        private bool m_IsUnique;
        private string m_Description;

        /// <summary>
        /// Model and Views both return null rather than an empty value, so code iterating Views on
        /// an IForm gets null for a letter, not an empty sequence.
        /// </summary>
        Forms.Module.Contracts.IModel Forms.Module.Contracts.IForm.Model { get { return null; } }
        IEnumerable<Forms.Module.Contracts.IView> Forms.Module.Contracts.IForm.Views { get { return null; } }
        bool Forms.Module.Contracts.IForm.IsLetter { get { return true; } }

        internal Letter(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Label and Description default to an empty string, and IsUnique to false, when they
            // are missing from the XML.
            m_Label = ReadString(this, entities, element, "Label", string.Empty);
            m_IsUnique = ReadBool(this, entities, element, "IsUnique", false);
            m_Description = ReadString(this, entities, element, "Description", string.Empty);
            base.ReadData(entities, element);
        }

        public string Label
        {
            get { return m_Label; }
            set { m_Label = value; }
        }

        public bool IsUnique
        {
            get { return m_IsUnique; }
            set { m_IsUnique = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        #region Visitor
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IEntitySwitch<T> s) { return s.Get(this); }
        #endregion
    }
}
