/*
 * Replaces every occurrence of one string inside another, with all three strings coming from child
 * expressions. ReadData loads StringValue, OldString and NewString from named XML elements, and
 * SetParent links each loaded child back to this node. GetReferencedFields collects fields from
 * all three in that order. Evaluate computes the result on the server with String.Replace, while
 * GetAngularExpression writes a split/join for the client. Evaluate has no catch, so an exception
 * from a child or from a cast of a non-string result reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;

namespace Forms.Module.Common.Entities
{
    public sealed class ReplaceExpression : Expression
    {
        private Expression m_StringValue;
        private Expression m_OldString;
        private Expression m_NewString;

        /// <summary>
        /// Needs all three children set, since each is called without a null check.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            StringValue.GetReferencedFields(fields);
            OldString.GetReferencedFields(fields);
            NewString.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            string str = (string)StringValue.Evaluate(context, model);
            // A null or empty source returns an empty string at once, so OldString and NewString
            // are not evaluated in that case.
            if (String.IsNullOrEmpty(str))
                return String.Empty;
            string oldStr = (string)OldString.Evaluate(context, model);
            string newStr = (string)NewString.Evaluate(context, model);
            // String.Replace substitutes all matches using ordinal comparison, e.g. "a-b-c" with
            // "-" and "+" gives "a+b+c". A null new string removes the matches, and a null or
            // empty old string throws from String.Replace.
            return str.Replace(oldStr, newStr);
        }

        public override void GetAngularExpression(System.Text.StringBuilder builder)
        {
            // Emits a JavaScript split/join on the source that replaces every occurrence, e.g.
            // source.split(old).join(new).
            StringValue.GetAngularExpression(builder);
            builder.Append(".split(");
            OldString.GetAngularExpression(builder);
            builder.Append(").join(");
            NewString.GetAngularExpression(builder);
            builder.Append(")");
        }

        public override ExpressionType Type
        {
            get
            {
                // Always a string, whatever the children return.
                return ExpressionType.String;
            }
        }

        internal ReplaceExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Each child is re-parented only when present, so a node with some children unset
            // still links those it has.
            if (m_StringValue != null) m_StringValue.SetParent(this);
            if (m_OldString != null) m_OldString.SetParent(this);
            if (m_NewString != null) m_NewString.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // The three children are read before base.ReadData, each from its own named element.
            this.m_StringValue = Entity.ReadEntity<Expression>(this, entities, element, "StringValue", null);
            this.m_OldString = Entity.ReadEntity<Expression>(this, entities, element, "OldString", null);
            this.m_NewString = Entity.ReadEntity<Expression>(this, entities, element, "NewString", null);
            base.ReadData(entities, element);
        }

        public Expression StringValue
        {
            get
            {
                return this.m_StringValue;
            }
            set
            {
                this.m_StringValue = value;
            }
        }

        public Expression OldString
        {
            get
            {
                return this.m_OldString;
            }
            set
            {
                this.m_OldString = value;
            }
        }

        public Expression NewString
        {
            get
            {
                return this.m_NewString;
            }
            set
            {
                this.m_NewString = value;
            }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IExpressionVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IExpressionSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
