/*
 * Defines the bookmarks a model exposes. A shared base reads the label, annotation,
 * legal-obligation and bar-code settings, and three sealed variants each add a Value expression.
 * GetValue evaluates that expression against the edition context and model editor and pairs the
 * result with a contract bookmark descriptor, logging and returning null on any exception.
 * ConvertToContractBookmark builds the descriptor alone, with no value. Each variant's ReadData
 * loads its expression before the base fields, and SetParent re-parents the label and the
 * expression.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Services.Logger;

namespace Forms.Module.Common.Entities
{
    public abstract class ModelBookmark : Entity, IModelBookmark
    {
        /// <summary>
        /// The contract label is the French translation; this throws when Label is null, which
        /// ReadData allows because Label has no fallback.
        /// </summary>
        string IModelBookmark.Label => Label.French;

        /// <summary>
        /// The implementations below return null instead of throwing when evaluation fails, so
        /// callers must expect a null value.
        /// </summary>
        internal abstract ModelBookmarkValue GetValue(EditionContext context, ModelEditorBase modelEditor, System.Text.StringBuilder messages);

        internal abstract IModelBookmark ConvertToContractBookmark();

        public abstract void Accept(IModelBookmarkVisitor visitor);

        public abstract T Accept<T>(IModelBookmarkSwitch<T> s);

        #region Entity

        internal ModelBookmark(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // The label is re-parented only when present, since ReadData leaves it null if absent.
            if (m_Label != null) m_Label.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Label = ReadEntity<TranslatedString>(this, entities, element, "Label");
            // Annotation falls back to an empty string, and both flags fall back to false, when
            // absent.
            m_Annotation = ReadString(this, entities, element, "Annotation", String.Empty);
            m_LegalObligation = ReadBool(this, entities, element, "LegalObligation", false);
            m_BarCode = ReadBool(this, entities, element, "BarCode", false);
            base.ReadData(entities, element);
        }

        private TranslatedString m_Label;
        public TranslatedString Label { get { return m_Label; } set { m_Label = value; } }

        private string m_Annotation;
        public string Annotation { get { return m_Annotation; } set { m_Annotation = value; } }

        private bool m_LegalObligation;
        public bool LegalObligation { get { return m_LegalObligation; } set { m_LegalObligation = value; } }

        private bool m_BarCode;
        public bool BarCode { get { return m_BarCode; } set { m_BarCode = value; } }
        #endregion
    }

    public sealed class StringModelBookmark : ModelBookmark
    {
        private Expression m_Value;

        internal override ModelBookmarkValue GetValue(EditionContext context, ModelEditorBase modelEditor,
            System.Text.StringBuilder messages)
        {
            try
            {
                // strValue stays empty when a Date or Boolean expression yields null or a value of
                // another type.
                string strValue = String.Empty;
                object objValue = Value.Evaluate(context, modelEditor);
                switch (Value.Type)
                {
                    case ExpressionType.Date:
                        if (objValue != null && objValue is DateTime)
                        {
                            // Dates use the short date pattern of the current culture, so the text
                            // follows the thread's culture.
                            strValue = ((DateTime)objValue).ToString("d", System.Globalization.CultureInfo.CurrentCulture);
                        }
                        break;
                    case ExpressionType.Boolean:
                        if (objValue != null && objValue is bool)
                        {
                            // true becomes Oui and false becomes Non.
                            strValue = (bool)objValue? "Oui": "Non";
                        }
                        break;
                    default:
                        // Other types call Evaluate again and pass the result through
                        // Convert.ToString, which turns null into an empty string.
                        strValue = Convert.ToString(Value.Evaluate(context, modelEditor));
                        break;
                }

                // This descriptor is given BarCode, unlike the one built by
                // ConvertToContractBookmark.
                return new StringModelBookmarkValue(new StringBookmark(Id, Label.French, LegalObligation, BarCode),
                    strValue);
            }
            catch (Exception ex)
            {
                // Any failure, from evaluation or construction, is logged with the bookmark label
                // and turned into a null result.
                modelEditor.ModuleAPI.LoggerService.Error(new LogOptions() { Exception = ex, Message = $"Erreur lors de la récupération du signet {Label.French}" });
                return null;
            }
        }

        internal override IModelBookmark ConvertToContractBookmark()
        {
            // Uses the three-argument StringBookmark constructor, so BarCode is not passed.
            return new StringBookmark(Id, Label.French, LegalObligation);
        }

        internal StringModelBookmark(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Value != null) m_Value.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Value has no fallback, so it stays null when absent, and GetValue then fails into
            // its catch and returns null.
            m_Value = ReadEntity<Expression>(this, entities, element, "Value");
            base.ReadData(entities, element);
        }

        public Expression Value { get { return m_Value; } set { m_Value = value; } }

        public override void Accept(IEntityVisitor visitor)
        {
            // Double dispatch: selects the visitor's overload for this concrete bookmark type.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IModelBookmarkVisitor visitor)
        {
            // Bookmark-specific visitor, separate from the entity visitor above.
            visitor.Visit(this);
        }

        public override T Accept<T>(IModelBookmarkSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    public sealed class ImageModelBookmark : ModelBookmark
    {
        private Expression m_Value;

        internal override ModelBookmarkValue GetValue(EditionContext context, ModelEditorBase modelEditor,
            System.Text.StringBuilder messages)
        {
            try
            {
                // The result is unboxed to Guid, so a null or non-Guid result throws; the catch
                // turns that into a logged null.
                return new ImageModelBookmarkValue(new ImageBookmark(Id, Label.French, LegalObligation),
                    (Guid)Value.Evaluate(context, modelEditor));
            }
            catch (Exception ex)
            {
                modelEditor.ModuleAPI.LoggerService.Error(new LogOptions() { Exception = ex, Message = $"Erreur lors de la récupération du signet {Label.French}" });
                return null;
            }
        }

        internal override IModelBookmark ConvertToContractBookmark()
        {
            return new ImageBookmark(Id, Label.French, LegalObligation);
        }

        internal ImageModelBookmark(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Value != null) m_Value.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Value = ReadEntity<Expression>(this, entities, element, "Value");
            base.ReadData(entities, element);
        }

        public Expression Value { get { return m_Value; } set { m_Value = value; } }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IModelBookmarkVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IModelBookmarkSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    public sealed class RichTextModelBookmark : ModelBookmark
    {
        private Expression m_Value;

        internal override ModelBookmarkValue GetValue(EditionContext context, ModelEditorBase modelEditor,
            System.Text.StringBuilder messages)
        {
            try
            {
                // Convert.ToString maps a null result to an empty string, so the rich text comes
                // back empty rather than null.
                return new RichTextModelBookmarkValue(new RichTextBookmark(Id, Label.French, LegalObligation),
                    Convert.ToString(Value.Evaluate(context, modelEditor)));
            }
            catch (Exception ex)
            {
                modelEditor.ModuleAPI.LoggerService.Error(new LogOptions() { Exception = ex, Message = $"Erreur lors de la récupération du signet {Label.French}" });
                return null;
            }
        }

        internal override IModelBookmark ConvertToContractBookmark()
        {
            return new RichTextBookmark(Id, Label.French, LegalObligation);
        }

        internal RichTextModelBookmark(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Value != null) m_Value.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Value = ReadEntity<Expression>(this, entities, element, "Value");
            base.ReadData(entities, element);
        }

        public Expression Value { get { return m_Value; } set { m_Value = value; } }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IModelBookmarkVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IModelBookmarkSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
