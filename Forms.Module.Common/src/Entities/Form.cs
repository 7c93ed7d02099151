/*
 * A form document read from XML, with a label, a description, a uniqueness flag, a printing header
 * and an ignore flag. It is exposed through IForm and IIgnorableEntity. The explicit IForm members
 * map to Model and Views from the Document base, and IsLetter is false for this type. ReadData
 * loads this type's own values before handing on to the base.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Linq;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    public sealed class Form : Document, IForm, IIgnorableEntity
    {
        #region Fields

        private string m_Label;
        private string m_Description;
        private bool m_IsUnique;
       
        private TextModuleParameter m_PrintingHeader;

        private bool m_IsIgnored;


        #endregion

        #region Properties

        IModel IForm.Model
        {
            get
            {
                return this.Model;
            }
        }

        IEnumerable<IView> IForm.Views
        {
            get
            {
                // ToArray builds a new array on each access, so the caller gets the sequence as it
                // stood at the time of the call.
                return this.Views.ToArray();
            }
        }

        bool IForm.IsLetter
        {
            get { return false; }
        }

        /// <summary>
        /// Reports the same value as the settable IsIgnored property.
        /// </summary>
        bool IIgnorableEntity.IsIgnored
        {
            get { return IsIgnored; }
        }

        #endregion

        internal Form(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            // Missing elements give an empty Label and Description, false for IsUnique and
            // IsIgnored, and a null PrintingHeader.
            m_Label = ReadString(this, entities, element, "Label", String.Empty);
            m_Description = ReadString(this, entities, element, "Description", String.Empty);
            m_IsUnique = ReadBool(this, entities, element, "IsUnique", false);
            m_PrintingHeader = ReadEntity<TextModuleParameter>(this, entities, element, "PrintingHeader", null);
            m_IsIgnored = ReadBool(this, entities, element, "IsIgnored", false);
            base.ReadData(entities, element);
        }

        public string Label
        {
            get { return m_Label; }
            set { m_Label = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public bool IsUnique
        {
            get { return m_IsUnique; }
            set { m_IsUnique = value; }
        }

        public TextModuleParameter PrintingHeader
        {
            get { return m_PrintingHeader; }
            set { m_PrintingHeader = value; }
        }

        public bool IsIgnored
        {
            get { return m_IsIgnored; }
            set { m_IsIgnored = value; }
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
