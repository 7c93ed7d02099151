/*
 * Holds one case of a switch expression: a Condition that is compared against the switch value and
 * a Result that is produced on a match. SwitchExpression does the comparison and writes the
 * Angular output itself, and it reads both children straight from each block. This block carries
 * the pair, reports the fields the pair references, and takes its Type from Result. ReadData loads
 * both children from the XML elements Condition and Result, and SetParent links them back to this
 * block.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;
using System.Text;

namespace Forms.Module.Common.Entities
{
    public sealed class CaseBlockExpression : Expression
    {
        #region Fields

        private Expression m_Condition;
        private Expression m_Result;

        #endregion

        #region Methods

        /// <summary>
        /// Condition and Result are dereferenced without a check, so both must be set. Fields are
        /// appended in order, condition first and then result.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            Condition.GetReferencedFields(fields);
            Result.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            return null;
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// A case's type is its result's type. SwitchExpression passes its case blocks to
        /// ExpressionHelper.GetCommonType to work out its own Type.
        /// </summary>
        public override ExpressionType Type
        {
            get { return Result.Type; }
        }

        #endregion

        internal CaseBlockExpression(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// Re-parents whichever children exist to this block, so each child's parent is the case
        /// rather than the enclosing switch.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Condition != null)
            {
                m_Condition.SetParent(this);
            }
            if (m_Result != null)
            {
                m_Result.SetParent(this);
            }
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_Condition = ReadEntity<Expression>(this, entities, element, "Condition", null);
            m_Result = ReadEntity<Expression>(this, entities, element, "Result", null);
            base.ReadData(entities, element);
        }

        public Expression Condition
        {
            get { return m_Condition; }
            set { m_Condition = value; }
        }

        public Expression Result
        {
            get { return m_Result; }
            set { m_Result = value; }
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
