/*
 * Builds the expression tree that form rules use: each node can evaluate itself on the server
 * against an EditionContext and model editor, or write itself out as Angular expression text for
 * the client. Composite nodes keep their children as operands, read them from XML in ReadData
 * before calling the base reader, and pass themselves down as parent in SetParent so the loaded
 * tree is linked. Evaluation is recursive, and most nodes catch failures and return null instead
 * of true, false or a number. The ordering operators share ComparisonHelper for both the server
 * comparison and the parenthesized client text. Equality also has its own branches for
 * nomenclature items, compared by Id, and for strings, where empty counts as null.
 */
using Forms.Module.Common.Nomenclature;
using Forms.Module.Common.Model;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Base node of the expression tree. Each concrete node supplies a server-side result
    /// (Evaluate), client text (GetAngularExpression), a result type, and dispatch for visitors and
    /// switches.
    /// </summary>
    public abstract class Expression : Entity
    {
        /// <summary>
        /// Returns the node's value for the given context and model. In the nodes below, null means
        /// the evaluation failed, since their catch blocks turn exceptions into null.
        /// </summary>
        public abstract object Evaluate(EditionContext context, ModelEditorBase model);

        /// <summary>
        /// Convenience overload: runs the builder-based overload on a fresh StringBuilder and
        /// returns the text. Nested nodes use the builder overload so the whole tree is written
        /// into one buffer.
        /// </summary>
        public string GetAngularExpression()
        {
            var builder = new StringBuilder();
            GetAngularExpression(builder);
            return builder.ToString();
        }

        /// <summary>
        /// Same as GetAngularExpression, but wraps the text so the client receives it as a display
        /// string.
        /// </summary>
        public string GetToStringAngularExpression()
        {
            var builder = new StringBuilder();
            GetToStringAngularExpression(builder);
            return builder.ToString();
        }

        /// <summary>
        /// Picks a client conversion function from the node's result Type and wraps the plain
        /// expression in it. For example, an Integer node that writes "a" comes out as
        /// "fm_nb_to_string(a)".
        /// </summary>
        public void GetToStringAngularExpression(StringBuilder builder)
        {
            // Date and Duration need their own formatters, so they are checked before the numeric
            // case.
            if (this.Type == ExpressionType.Date)
            {
                builder.Append("fm_date_to_string");
                builder.Append("(");
                GetAngularExpression(builder);
                builder.Append(")");
            }
            else if (this.Type == ExpressionType.Duration)
            {
                builder.Append("fm_time_to_string");
                builder.Append("(");
                GetAngularExpression(builder);
                builder.Append(")");
            }
            else if (this.Type == ExpressionType.Integer || this.Type == ExpressionType.Real)
            {
                builder.Append("fm_nb_to_string");
                builder.Append("(");
                GetAngularExpression(builder);
                builder.Append(")");
            }
            else if (this.Type == ExpressionType.Boolean)
            {
                builder.Append("fm_bool_to_string");
                builder.Append("(");
                GetAngularExpression(builder);
                builder.Append(")");
            }
            else
            {
                GetAngularExpression(builder);
            }
        }


        /// <summary>
        /// Appends this node's client expression to the shared builder. Composite nodes call this
        /// on their operands in the order the text must appear.
        /// </summary>
        public abstract void GetAngularExpression(StringBuilder builder);

        /// <summary>
        /// Result type of this node. Comparisons, ToString wrapping and equality dispatch all
        /// branch on it, and on the operand types in the case of ComparisonHelper.
        /// </summary>
        public abstract ExpressionType Type { get; }

        /// <summary>
        /// Adds the model fields this expression reads to the caller's list. The base version adds
        /// nothing, and composite nodes recurse into their operands.
        /// </summary>
        public virtual void GetReferencedFields(List<ModelField> fields) { }

        /// <summary>
        /// Double dispatch: each sealed node calls the visitor or switch overload for its own type.
        /// </summary>
        public abstract void Accept(IExpressionVisitor visitor);
        public abstract T Accept<T>(IExpressionSwitch<T> s);

        /// <summary>
        /// Internal constructor, so nodes are created only inside this assembly and registered
        /// through the base Entity constructor.
        /// </summary>
        internal Expression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// Forwards unchanged. Subclasses override this to pass themselves down to their children
        /// after the base call.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        /// <summary>
        /// Forwards unchanged. Subclasses read their own operands before calling this.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }
    }

    /// <summary>
    /// Node with exactly two child expressions. The operator subclasses only add evaluation and
    /// client text.
    /// </summary>
    public abstract class BinaryExpression : Expression
    {
        /// <summary>
        /// Set by ReadData or the public setter. SetParent tolerates null here, but
        /// GetReferencedFields does not check for null.
        /// </summary>
        private Expression m_LeftOperand;
        private Expression m_RightOperand;

        public Expression LeftOperand { get => m_LeftOperand; set => m_LeftOperand = value; }
        public Expression RightOperand { get => m_RightOperand; set => m_RightOperand = value; }

        /// <summary>
        /// Left is visited before right, so fields go into the list in operand order.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            LeftOperand.GetReferencedFields(fields);
            RightOperand.GetReferencedFields(fields);
        }

        internal BinaryExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// Sets this node's parent first, then makes this node the parent of each operand that is
        /// present, which links the subtree top-down.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_LeftOperand != null) m_LeftOperand.SetParent(this);
            if (m_RightOperand != null) m_RightOperand.SetParent(this);
        }

        /// <summary>
        /// Both operands are read from child elements named LeftOperand and RightOperand before the
        /// base data.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_LeftOperand = ReadEntity<Expression>(this, entities, element, "LeftOperand", null);
            m_RightOperand = ReadEntity<Expression>(this, entities, element, "RightOperand", null);
            base.ReadData(entities, element);
        }
    }

    /// <summary>
    /// Node with a single child expression, for example logical negation.
    /// </summary>
    public abstract class UnaryExpression : Expression
    {
        private Expression m_Operand;

        public Expression Operand { get => m_Operand; set => m_Operand = value; }

        /// <summary>
        /// Delegates to the single operand.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            this.Operand.GetReferencedFields(fields);
        }
        internal UnaryExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// Links the operand to this node after this node's own parent is set. A null operand is
        /// skipped.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_Operand != null) m_Operand.SetParent(this);
        }

        /// <summary>
        /// Reads the operand from the Operand element, then the base data.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Operand = ReadEntity<Expression>(this, entities, element, "Operand", null);
            base.ReadData(entities, element);
        }
    }

    /// <summary>
    /// Node with a variable number of child expressions, stored as an array.
    /// </summary>
    public abstract class FunctionExpression : Expression
    {
        private Expression[] m_Operands;

        public Expression[] Operands { get => m_Operands; set => m_Operands = value; }

        /// <summary>
        /// Visits operands in array order. An empty array adds nothing.
        /// </summary>
        public override void GetReferencedFields(List<ModelField> fields)
        {
            foreach (var operand in Operands)
            {
                operand.GetReferencedFields(fields);
            }
        }

        internal FunctionExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        /// <summary>
        /// The loop needs m_Operands to be non-null, so ReadData or the Operands setter must run
        /// before SetParent.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            foreach (var operand in m_Operands) operand.SetParent(this);
        }

        /// <summary>
        /// Reads the Operands collection, passing an empty array as the final argument, then the
        /// base data.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Operands = ReadEntities<Expression>(this, entities, element, "Operands", new Expression[0]);
            base.ReadData(entities, element);
        }
    }




    /// <summary>
    /// Evaluation and client-text logic shared by the ordering and equality operators.
    /// </summary>
    internal static class ComparisonHelper
    {
        /// <summary>
        /// Evaluates both operands (left first), compares them, and maps the sign of the comparison
        /// to a Boolean with isValidResult. Any exception, including one thrown inside an operand,
        /// gives null.
        /// </summary>
        public static object Evaluate(EditionContext context, ModelEditorBase model, Expression leftOperand, Expression rightOperand, Func<int, bool> isValidResult)
        {
            try
            {
                object left = leftOperand.Evaluate(context, model);
                object right = rightOperand.Evaluate(context, model);

                // Built-in boxed comparables return a positive result when compared with null, so
                // a null right operand counts as smaller.
                if (left is IComparable)//Integer, Real, Date, Duration
                {
                    // Boxed CompareTo rejects mixed types, so the Int32 side is converted to
                    // decimal first. Example: left Integer 3, right Real 2.5 gives (decimal)3
                    // compared with 2.5, which is 1, so GreaterThan gives true.
                    if (leftOperand.Type == ExpressionType.Integer && rightOperand.Type == ExpressionType.Real)
                        return isValidResult(((decimal)(Int32)left).CompareTo(right));
                    else if (leftOperand.Type == ExpressionType.Real && rightOperand.Type == ExpressionType.Integer)
                        return isValidResult(((IComparable)left).CompareTo((decimal)(Int32)right));
                    else
                        return isValidResult(((IComparable)left).CompareTo(right));
                }
                else if (object.Equals(left, right))
                {
                    // Equal values count as outcome 0.
                    return isValidResult(0);
                }
                else
                {
                    // Unequal values count as outcome 1. So for non-comparable values GreaterThan
                    // and NotEqual give true, while LesserThan gives false.
                    return isValidResult(1);
                }
            }
            catch (Exception)
            {
                // Reports a failed comparison as null rather than false.
                return null;
            }
        }

        /// <summary>
        /// Writes "(left op right)". The outer parentheses keep precedence when the result is
        /// nested in a larger client expression.
        /// </summary>
        public static void GetAngularExpression(StringBuilder builder, Expression leftOperand, Expression rightOperand, string operatorSymbol)
        {
            builder.Append('(');
            leftOperand.GetAngularExpression(builder);
            builder.Append(" ");
            builder.Append(operatorSymbol);
            builder.Append(" ");
            rightOperand.GetAngularExpression(builder);
            builder.Append(')');
        }
    }

    /// <summary>
    /// Equality with three strategies, chosen by the common type of both operands.
    /// </summary>
    public sealed class EqualExpression : BinaryExpression
    {
        /// <summary>
        /// The outer try turns failures in every branch into null, including a failed string cast.
        /// </summary>
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                // Nomenclature items are compared by Id, not by reference. Example: two items with
                // the same Id are equal, and two missing items are also equal.
                if (ExpressionHelper.GetCommonType(LeftOperand.Type, RightOperand.Type) == ExpressionType.NomenclatureItem)
                {
                    var leftNorme = LeftOperand.Evaluate(context, model) as NomenclatureItemBase;
                    var rightNorme = RightOperand.Evaluate(context, model) as NomenclatureItemBase;

                    var left = leftNorme == null ? (Guid?)null : leftNorme.Id;
                    var right = rightNorme == null ? (Guid?)null : rightNorme.Id;

                    // True when both Ids are missing, or when both are present and the same.
                    return (left.HasValue == right.HasValue) && (!left.HasValue || (left.GetValueOrDefault() == right.GetValueOrDefault()));
                }
                else if (ExpressionHelper.GetCommonType(LeftOperand.Type, RightOperand.Type) == ExpressionType.String)
                {
                    // The casts need both operands to evaluate to a string or null. Any other
                    // value throws and gives null.
                    var left = (String)LeftOperand.Evaluate(context, model);
                    var right = (String)RightOperand.Evaluate(context, model);

                    // Empty and null are folded to null before an ordinal comparison, so "" equals
                    // null, and "a" equals "a".
                    return (String.IsNullOrEmpty(left) ? null : left) == (String.IsNullOrEmpty(right) ? null : right);
                }
                else
                {
                    // Every other type goes through ComparisonHelper, which accepts a zero
                    // comparison.
                    return ComparisonHelper.Evaluate(context, model, LeftOperand, RightOperand, outcome => outcome == 0);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes client text that matches the three server strategies.
        /// </summary>
        public override void GetAngularExpression(StringBuilder builder)
        {
            if (ExpressionHelper.GetCommonType(LeftOperand.Type, RightOperand.Type) == ExpressionType.NomenclatureItem)
            {
                builder.Append('(');
                LeftOperand.GetAngularExpression(builder);
                // Item values are compared by their $id property, but a NullExpression literal is
                // written bare so it can be compared directly.
                if (!(LeftOperand is NullExpression)) builder.Append(".$id");
                builder.Append(" == ");
                RightOperand.GetAngularExpression(builder);
                if (!(RightOperand is NullExpression)) builder.Append(".$id");
                builder.Append(')');
            }
            else if (ExpressionHelper.GetCommonType(LeftOperand.Type, RightOperand.Type) == ExpressionType.String)
            {
                builder.Append('(');
                LeftOperand.GetAngularExpression(builder);
                builder.Append(" == ");
                RightOperand.GetAngularExpression(builder);

                // When one side is the NullExpression literal, an extra clause also matches the
                // empty string, like the server's empty-as-null rule. Example: null versus field f
                // becomes "(<null> == f || '' == f)".
                if (LeftOperand is NullExpression)
                {
                    builder.Append(" || '' == ");
                    RightOperand.GetAngularExpression(builder);
                }
                else if (RightOperand is NullExpression)
                {
                    builder.Append(" || ");
                    LeftOperand.GetAngularExpression(builder);
                    builder.Append(" == ''");
                }

                builder.Append(')');
            }
            else
            {
                ComparisonHelper.GetAngularExpression(builder, LeftOperand, RightOperand, "==");
            }
        }

        public override ExpressionType Type => ExpressionType.Boolean;

        internal EqualExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IEntitySwitch<T> s) => s.Get(this);
        public override void Accept(IExpressionVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IExpressionSwitch<T> s) => s.Get(this);
    }

    /// <summary>
    /// Negation of EqualExpression, with the same three strategies.
    /// </summary>
    public sealed class NotEqualExpression : BinaryExpression
    {
        /// <summary>
        /// Unlike EqualExpression there is no try here, so failures in the nomenclature or string
        /// branch reach the caller. Only the ComparisonHelper branch returns null on error.
        /// </summary>
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            if (ExpressionHelper.GetCommonType(LeftOperand.Type, RightOperand.Type) == ExpressionType.NomenclatureItem)
            {
                var leftNorme = LeftOperand.Evaluate(context, model) as NomenclatureItemBase;
                var rightNorme = RightOperand.Evaluate(context, model) as NomenclatureItemBase;

                var left = leftNorme == null ? (Guid?)null : leftNorme.Id;
                var right = rightNorme == null ? (Guid?)null : rightNorme.Id;

                // True when exactly one Id is present, or when both are present and differ.
                return (left.HasValue != right.HasValue) || (left.HasValue && (left.GetValueOrDefault() != right.GetValueOrDefault()));
            }
            else if (ExpressionHelper.GetCommonType(LeftOperand.Type, RightOperand.Type) == ExpressionType.String)
            {
                var left = (String)LeftOperand.Evaluate(context, model);
                var right = (String)RightOperand.Evaluate(context, model);

                // Empty and null are folded to null first, so "" != null gives false.
                return (String.IsNullOrEmpty(left) ? null : left) != (String.IsNullOrEmpty(right) ? null : right);
            }
            else
            {
                // Accepts any non-zero comparison outcome.
                return ComparisonHelper.Evaluate(context, model, LeftOperand, RightOperand, outcome => outcome != 0);
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            if (ExpressionHelper.GetCommonType(LeftOperand.Type, RightOperand.Type) == ExpressionType.NomenclatureItem)
            {
                builder.Append('(');
                LeftOperand.GetAngularExpression(builder);
                // StringBuilder.Append with a null string adds nothing, so ".$id" is written only
                // after an operand that is not a NullExpression literal.
                builder.Append(LeftOperand is NullExpression ? null : ".$id");
                builder.Append(" != ");
                RightOperand.GetAngularExpression(builder);
                builder.Append(RightOperand is NullExpression ? null : ".$id");
                builder.Append(')');
            }
            else if (ExpressionHelper.GetCommonType(LeftOperand.Type, RightOperand.Type) == ExpressionType.String)
            {
                builder.Append('(');
                LeftOperand.GetAngularExpression(builder);
                builder.Append(" != ");
                RightOperand.GetAngularExpression(builder);

                // Against the NullExpression literal the value must also differ from '', joined
                // with && so that both null and empty count as equal.
                if (LeftOperand is NullExpression)
                {
                    builder.Append(" " + "&&" + " '' != ");
                    RightOperand.GetAngularExpression(builder);
                }
                else if (RightOperand is NullExpression)
                {
                    builder.Append(" " + "&&" + " ");
                    LeftOperand.GetAngularExpression(builder);
                    builder.Append(" != ''");
                }

                builder.Append(')');
            }
            else
            {
                ComparisonHelper.GetAngularExpression(builder, LeftOperand, RightOperand, "!=");
            }
        }

        public override ExpressionType Type => ExpressionType.Boolean;

        internal NotEqualExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IEntitySwitch<T> s) => s.Get(this);
        public override void Accept(IExpressionVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IExpressionSwitch<T> s) => s.Get(this);
    }

    /// <summary>
    /// True when the left operand compares greater than the right. Null if the comparison fails.
    /// </summary>
    public sealed class GreaterThanExpression : BinaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // A positive outcome means greater.
            return ComparisonHelper.Evaluate(context, model, LeftOperand, RightOperand, outcome => outcome > 0);
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            ComparisonHelper.GetAngularExpression(builder, LeftOperand, RightOperand, ">");
        }

        public override ExpressionType Type => ExpressionType.Boolean;

        internal GreaterThanExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IEntitySwitch<T> s) => s.Get(this);
        public override void Accept(IExpressionVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IExpressionSwitch<T> s) => s.Get(this);
    }

    /// <summary>
    /// Like GreaterThan, but a zero outcome also passes.
    /// </summary>
    public sealed class GreaterThanOrEqualExpression : BinaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            return ComparisonHelper.Evaluate(context, model, LeftOperand, RightOperand, outcome => outcome >= 0);
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            ComparisonHelper.GetAngularExpression(builder, LeftOperand, RightOperand, ">=");
        }

        public override ExpressionType Type => ExpressionType.Boolean;

        internal GreaterThanOrEqualExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IEntitySwitch<T> s) => s.Get(this);
        public override void Accept(IExpressionVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IExpressionSwitch<T> s) => s.Get(this);
    }

    /// <summary>
    /// True when the left operand compares less than the right.
    /// </summary>
    public sealed class LesserThanExpression : BinaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            // A negative outcome means less. The outcome 1 given for unequal non-comparable values
            // is never less.
            return ComparisonHelper.Evaluate(context, model, LeftOperand, RightOperand, outcome => outcome < 0);
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            ComparisonHelper.GetAngularExpression(builder, LeftOperand, RightOperand, "<"); ;
        }
        public override ExpressionType Type => ExpressionType.Boolean;

        internal LesserThanExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IEntitySwitch<T> s) => s.Get(this);
        public override void Accept(IExpressionVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IExpressionSwitch<T> s) => s.Get(this);
    }

    /// <summary>
    /// Like LesserThan, but a zero outcome also passes.
    /// </summary>
    public sealed class LesserThanOrEqualExpression : BinaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            return ComparisonHelper.Evaluate(context, model, LeftOperand, RightOperand, outcome => outcome <= 0);
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            ComparisonHelper.GetAngularExpression(builder, LeftOperand, RightOperand, "<="); ;
        }
        public override ExpressionType Type => ExpressionType.Boolean;

        internal LesserThanOrEqualExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IEntitySwitch<T> s) => s.Get(this);
        public override void Accept(IExpressionVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IExpressionSwitch<T> s) => s.Get(this);
    }

    /// <summary>
    /// Substring test on the text form of both operands.
    /// </summary>
    public sealed class ContainsExpression : BinaryExpression
    {
        /// <summary>
        /// Both operands are formatted with the invariant culture. Example: 12.5 becomes "12.5", so
        /// searching it for "2." gives true.
        /// </summary>
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                var value = System.Convert.ToString(LeftOperand.Evaluate(context, model), CultureInfo.InvariantCulture);
                var occur = System.Convert.ToString(RightOperand.Evaluate(context, model), CultureInfo.InvariantCulture);

                // Ordinal, case-sensitive search. A null operand is formatted as an empty string,
                // and every string contains the empty string, so a null right operand gives true.
                return value.Contains(occur);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Delegates to the client helper fm_ex_contains with the operands in the same order.
        /// </summary>
        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("fm_ex_contains");
            builder.Append("(");
            LeftOperand.GetAngularExpression(builder);
            builder.Append(", ");
            RightOperand.GetAngularExpression(builder);
            builder.Append(")");
        }

        public override ExpressionType Type => ExpressionType.Boolean;

        internal ContainsExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IEntitySwitch<T> s) => s.Get(this);
        public override void Accept(IExpressionVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IExpressionSwitch<T> s) => s.Get(this);
    }

    /// <summary>
    /// Logical AND of two Boolean-convertible operands.
    /// </summary>
    public sealed class LogicalAndExpression : BinaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                // Both operands are always evaluated on the server, even when the left is false.
                // Convert.ToBoolean turns null into false and throws on text other than
                // "True"/"False", which gives null.
                var left = System.Convert.ToBoolean(LeftOperand.Evaluate(context, model), CultureInfo.InvariantCulture);
                var right = System.Convert.ToBoolean(RightOperand.Evaluate(context, model), CultureInfo.InvariantCulture);
                return left && right;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The client &amp;&amp; short-circuits, so the right side is not evaluated there when the
        /// left is falsy.
        /// </summary>
        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append('(');
            LeftOperand.GetAngularExpression(builder);
            builder.Append(" && ");
            RightOperand.GetAngularExpression(builder);
            builder.Append(')');
        }

        public override ExpressionType Type => ExpressionType.Boolean;

        internal LogicalAndExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IEntitySwitch<T> s) => s.Get(this);
        public override void Accept(IExpressionVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IExpressionSwitch<T> s) => s.Get(this);
    }

    /// <summary>
    /// Logical NOT of one Boolean-convertible operand.
    /// </summary>
    public sealed class LogicalNegationExpression : UnaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                // A null operand converts to false, so its negation gives true. Unconvertible
                // values give null.
                var value = System.Convert.ToBoolean(Operand.Evaluate(context, model), CultureInfo.InvariantCulture);
                return !value;
            }
            catch
            {
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            // The parentheses keep "!" applied to the whole operand text.
            builder.Append("!(");
            Operand.GetAngularExpression(builder);
            builder.Append(')');
        }
        public override ExpressionType Type => ExpressionType.Boolean;

        internal LogicalNegationExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IEntitySwitch<T> s) => s.Get(this);
        public override void Accept(IExpressionVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IExpressionSwitch<T> s) => s.Get(this);
    }

    /// <summary>
    /// Logical OR. Both operands are evaluated on the server before the result is combined.
    /// </summary>
    public sealed class LogicalOrExpression : BinaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                // Same conversion rules as LogicalAndExpression: null becomes false, and bad text
                // gives null.
                var left = System.Convert.ToBoolean(LeftOperand.Evaluate(context, model), CultureInfo.InvariantCulture);
                var right = System.Convert.ToBoolean(RightOperand.Evaluate(context, model), CultureInfo.InvariantCulture);
                return left || right;
            }
            catch
            {
                return null;
            }
        }

        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append('(');
            LeftOperand.GetAngularExpression(builder);
            builder.Append(" || ");
            RightOperand.GetAngularExpression(builder);
            builder.Append(')');
        }

        public override ExpressionType Type => ExpressionType.Boolean;

        internal LogicalOrExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IEntitySwitch<T> s) => s.Get(this);
        public override void Accept(IExpressionVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IExpressionSwitch<T> s) => s.Get(this);
    }

    /// <summary>
    /// Truncates the left operand toward zero, keeping the number of decimal places given by the
    /// right operand.
    /// </summary>
    public sealed class TruncateExpression : BinaryExpression
    {
        public override object Evaluate(EditionContext context, ModelEditorBase model)
        {
            try
            {
                // The value is converted to decimal and the digit count to Int32, both with the
                // invariant culture.
                var value = System.Convert.ToDecimal(LeftOperand.Evaluate(context, model), CultureInfo.InvariantCulture);
                var param = System.Convert.ToInt32(RightOperand.Evaluate(context, model), CultureInfo.InvariantCulture);

                // Scale factor 10^param. Example: 3.14159 with param 2 becomes 314.159, which
                // truncates to 314, giving 3.14. A negative value like -2.567 with param 1 gives
                // -2.5. If the factor is too large for decimal, the cast throws and the result is
                // null.
                var powerParam = (decimal)Math.Pow(10.0, param);

                // The intermediate value stays in decimal, so scaled values outside the Int32
                // range are still truncated.
                var truncated = Math.Truncate(powerParam * value);
                // Dividing by the same factor puts the truncated value back on its original scale.
                // With param -1, 1234 becomes 123.4, then 123, then 1230.
                return truncated / powerParam;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Delegates to the client helper fm_ex_truncate, value first, digit count second.
        /// </summary>
        public override void GetAngularExpression(StringBuilder builder)
        {
            builder.Append("fm_ex_truncate");
            builder.Append("(");
            LeftOperand.GetAngularExpression(builder);
            builder.Append(", ");
            RightOperand.GetAngularExpression(builder);
            builder.Append(")");
        }

        /// <summary>
        /// Always reports Real, matching the decimal result, so comparisons treat it as a Real
        /// operand.
        /// </summary>
        public override ExpressionType Type => ExpressionType.Real;

        internal TruncateExpression(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IEntitySwitch<T> s) => s.Get(this);
        public override void Accept(IExpressionVisitor visitor) => visitor.Visit(this);
        public override T Accept<T>(IExpressionSwitch<T> s) => s.Get(this);
    }
}
