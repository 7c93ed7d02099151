/*
 * A multi-way choice between expressions. It compares a Switch value with each case block's
 * Condition in order and yields the first matching case's Result, or Default when no case matches.
 * Evaluate does the comparison on the server with rules that depend on the condition's type.
 * GetAngularExpression passes the switch value, a list of value/result pairs and the default to
 * the client helper fm_ex_switch, reducing nomenclature items to their $id. Type comes from
 * ExpressionHelper.GetCommonType over the case blocks.
 */
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Common.Model;
using System.Text;
using Forms.Module.Common.Nomenclature;

namespace Forms.Module.Common.Entities
{
    public sealed class SwitchExpression : Expression
    {
        #region Fields

        private Expression m_Switch;
        private CaseBlockExpression [] m_Cases;
        private Expression m_Default;

        #endregion

        #region Methods

        /// <summary>
        /// Switch and Default are dereferenced directly and must be set. Cases is an empty array
        /// when the XML has none.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            Switch.GetReferencedFields(fields);
            foreach (CaseBlockExpression cb in Cases)
            {
                cb.GetReferencedFields(fields);
            }
            Default.GetReferencedFields(fields);
        }

        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                // The switch value is evaluated once and reused for every case comparison.
                var switchValue = Switch.Evaluate(context, model);

                // Cases are tried in array order and the first match returns, so with duplicate
                // conditions the earlier case wins.
                foreach (var c in Cases)
                {
                    var condition = c.Condition.Evaluate(context, model);
                    bool match;
                    // Comparison follows the case condition's type: nomenclature items compare by
                    // Id, strings by value, integers by numeric value; a null never matches an
                    // integer.
                    switch (c.Condition.Type)
                    {
                        case ExpressionType.NomenclatureItem:
                            // Either cast throws when its value is null or not a nomenclature
                            // item. The catch then makes the whole expression null, not Default.
                            var condNomenclatureValue = (NomenclatureItemBase)condition;
                            var switchNomenclatureValue = (NomenclatureItemBase) switchValue;
                            match = condNomenclatureValue.Id == switchNomenclatureValue.Id;
                            break;
                        case ExpressionType.String:
                            // String equality compares by value and is case-sensitive, and a null
                            // condition matches a null switch value.
                            match = (string)condition == (string)switchValue;
                            break;
                        case ExpressionType.Integer:
                            // A condition of 3 matches a switch value of 3.0m, because both
                            // convert to decimal 3.
                            match = condition != null && switchValue != null && System.Convert.ToDecimal(condition) == System.Convert.ToDecimal(switchValue);
                            break;
                        default:
                            // A case whose condition has any other type is skipped, so it can
                            // never be chosen.
                            continue;
                    }

                    if (match)
                    {
                        return c.Result.Evaluate(context, model);
                    }
                }

                // Default is evaluated only when no case matched.
                return Default.Evaluate(context, model);
            }
            catch
            {
                // Any exception from the switch value, a condition, the chosen result or Default
                // gives null.
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("fm_ex_switch(");
            Switch.GetAngularExpression(builder);
            if (Switch.Type == ExpressionType.NomenclatureItem) builder.Append(".$id");
            builder.Append(", [");

            // Two cases produce, for example, fm_ex_switch(s, [{ value:1, result:'a'}, { value:2,
            // result:'b'}], 'z').
            for (int i = 0; i < Cases.Length; i++)
            {
                if (i > 0) builder.Append(", ");
                builder.Append("{ value:");
                Cases[i].Condition.GetAngularExpression(builder);
                // Nomenclature conditions are reduced to $id, as is the switch value above, so the
                // client compares ids the same way Evaluate compares Id.
                if (Cases[i].Condition.Type == ExpressionType.NomenclatureItem) builder.Append(".$id");
                builder.Append(", result:");
                Cases[i].Result.GetAngularExpression(builder);
                builder.Append("}");
            }

            builder.Append("], ");
            Default.GetAngularExpression(builder);
            builder.Append(")");
        }

        #endregion

        #region Properties

        public override ExpressionType Type
        {
            get
            {
                return ExpressionHelper.GetCommonType(Cases);
            }
        }

        #endregion

        internal SwitchExpression(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Switch != null)
            {
                m_Switch.SetParent(this);
            }
            // ReadData defaults m_Cases to an empty array, so this loop must run after ReadData.
            foreach (var cb in m_Cases)
            {
                cb.SetParent(this);
            }
            if (m_Default != null)
            {
                m_Default.SetParent(this);
            }
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_Switch = ReadEntity<Expression>(this, entities, element, "Switch", null);
            m_Cases = ReadEntities<CaseBlockExpression>(this, entities, element, "Cases", new CaseBlockExpression[0]);
            m_Default = ReadEntity<Expression>(this, entities, element, "Default", null);
            base.ReadData(entities, element);
        }

        public Expression Switch
        {
            get { return m_Switch; }
            set { m_Switch = value; }
        }

        
        public CaseBlockExpression [] Cases
        {
            get { return m_Cases; }
            set { m_Cases = value; }
        }

        public Expression Default
        {
            get { return m_Default; }
            set { m_Default = value; }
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
