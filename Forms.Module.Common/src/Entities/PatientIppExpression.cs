/*
 * Makes the patient's permanent identifier available to form expressions as a String. Evaluate
 * reads it from ContextData on the server, GetAngularExpression writes the matching client-side
 * path into the shared builder, and Type reports String. The class keeps no fields, so SetParent
 * and ReadData only call the base class, and the six Accept overloads route this instance to the
 * right visitor or switch.
 */
using Forms.Module.Common.Model;
using System;
using System.Collections.Generic;
using System.Text;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Permanent patient identifier (IPP) of the patient of the record, taken from context data.
    /// </summary>
    public sealed class PatientIppExpression : ContextExpression
    {
        /// <summary>
        /// The model argument plays no part, and a null context throws before the null-conditional
        /// read applies.
        /// </summary>
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // Null when the context has no ContextData.
            return context.ContextData?.PatientIpp;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // On the client the value is read from context.PatientIpp, which must be supplied to the
            // script.
            builder.Append("context.PatientIpp");
        }

        public override ExpressionType Type
        {
            get
            {
                // Typed String, not Integer, so it is not treated as a number even if it holds
                // digits.
                return ExpressionType.String;
            }
        }

        internal PatientIppExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        #region Outils de lecture/écriture

        /// <summary>
        /// Defers wholly to the base class, because this type has no children or references of its
        /// own to attach.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, System.Xml.XmlElement element)
        {
            base.ReadData(entities, element);
        }

        #endregion

        /// <summary>
        /// Hands this to the visitor so the Visit overload for this concrete type is chosen.
        /// </summary>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IContextExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override void Accept(IExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IContextExpressionSwitch<T> s)
        {
            return s.Get(this);
        }

        public override T Accept<T>(IExpressionSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
