/*
 * Describes a letter search as plain data: a LetterQuery fixes the forms to search, a filter
 * condition, a result cap, sort fields and scope flags, and QueryLoadSettings is a separate
 * mutable set of load options with its own defaults. Conditions form a tree. And, Or and Not nodes
 * join other conditions, and they can be built with the &, | and ! operators. The leaf comparisons
 * each hold two Expression operands, or a reference and a value list. Expressions are literals,
 * null, nomenclature items, model fields, dotted field paths, or wrappers around item fields. No
 * code in the file evaluates a tree, so a consumer has to branch on each node's runtime type and
 * read its operands.
 */
using System;
using System.Collections.Generic;

namespace Forms.Module.Contracts.Query
{
    /// <summary>
    /// Immutable query description. Every constructor overload passes its arguments on to the
    /// eight-argument constructor and fills in defaults along the way: Active source,
    /// limitToCurrentSpeciality true and deleted false.
    /// </summary>
    [Serializable]
    public sealed class LetterQuery
    {
        // Public methods

        public LetterQuery(IForm form, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, Guid? dossierSpecialiteId)
            : this(new IForm[] { form }, clause, maxResult, sortedFields, FormQuerySource.Active, dossierSpecialiteId)
        { }

        /// <summary>
        /// A single form is wrapped in a one-element array, so a null form gives an array that
        /// holds one null, not a null Forms.
        /// </summary>
        public LetterQuery(IForm form, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, Guid? dossierSpecialiteId)
            : this(new IForm[] { form }, clause, maxResult, sortedFields, source, dossierSpecialiteId)
        { }

        /// <summary>
        /// Array form of the first overload: the source defaults to FormQuerySource.Active.
        /// </summary>
        public LetterQuery(IForm[] forms, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, Guid? dossierSpecialiteId)
            : this(forms, clause, maxResult, sortedFields, FormQuerySource.Active, dossierSpecialiteId)
        { }

        /// <summary>
        /// Pins limitToCurrentSpeciality to true, so callers who need to search outside the current
        /// speciality must use a longer overload.
        /// </summary>
        public LetterQuery(IForm[] forms, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, Guid? dossierSpecialiteId)
            : this(forms, clause, maxResult, sortedFields, source, true, dossierSpecialiteId)
        { }

        /// <summary>
        /// Passes deleted as false, never null, so null is a third value only the full constructor
        /// can produce.
        /// </summary>
        public LetterQuery(IForm[] forms, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, bool limitToCurrentSpeciality, Guid? dossierSpecialiteId)
            : this(forms, clause, maxResult, sortedFields, source, limitToCurrentSpeciality, false, dossierSpecialiteId)
        { }

        /// <summary>
        /// Full constructor: it checks nothing, so any reference or nullable argument, including a
        /// null clause or null forms, is stored as given.
        /// </summary>
        public LetterQuery(IForm[] forms, Condition clause, int? maxResult, IEnumerable<SortedField> sortedFields, FormQuerySource source, bool limitToCurrentSpeciality, bool? deleted, Guid? dossierSpecialiteId)
        {
            this.m_source = source;
            // The caller's array and sort sequence are kept by reference rather than copied, so
            // later changes the caller makes to them show through Forms and SortedFields.
            this.m_forms = forms;
            this.m_clause = clause;
            this.m_maxResult = maxResult;
            this.m_sortedFields = sortedFields;
            this.m_limitToCurrentSpeciality = limitToCurrentSpeciality;
            this.m_deleted = deleted;
            this.m_dossierSpecialiteId = dossierSpecialiteId;
        }

        // Public properties

        public IForm[] Forms
        {
            get { return m_forms; }
        }

        public Condition Clause
        {
            get { return m_clause; }
        }

        public int? MaxResult
        {
            get { return m_maxResult; }
        }

        public IEnumerable<SortedField> SortedFields
        {
            // Returns the stored sequence itself; if it is lazily built, each enumeration by a
            // consumer runs it again.
            get { return m_sortedFields; }
        }

        public FormQuerySource Source
        {
            get { return m_source; }
        }

        public bool LimitToCurrentSpeciality
        {
            get { return m_limitToCurrentSpeciality; }
        }
        
        public bool? Deleted
        {
            get { return m_deleted; }
        }

        public Guid? DossierSpecialiteId
        {
            get { return m_dossierSpecialiteId; }
        }
         
        // Private members

        private readonly IForm[] m_forms;
        /// <summary>
        /// Every field is readonly and set only in the constructor, so the references cannot change
        /// after construction, though the contents of the forms array still can.
        /// </summary>
        private readonly Condition m_clause;
        private readonly int? m_maxResult;
        private readonly IEnumerable<SortedField> m_sortedFields;
        private readonly FormQuerySource m_source;
        private readonly bool m_limitToCurrentSpeciality;
        private readonly bool? m_deleted;
        private readonly Guid? m_dossierSpecialiteId;
    }

    /// <summary>
    /// Mutable load options that are separate from LetterQuery. It overlaps LetterQuery on Source,
    /// MaxResult, Deleted and the speciality limit, and adds paging and inclusion switches.
    /// </summary>
    [Serializable]
    public class QueryLoadSettings
    {
        /// <summary>
        /// Sets the defaults: active source, no result cap, deleted rows excluded, data included,
        /// the current-speciality filter on and all other filters and extras off.
        /// </summary>
        public QueryLoadSettings()
        {
            LimitToCurrentSpeciality = true;
            MaxResult = null;
            Deleted = false;
            IncludeData = true;
            Source = FormQuerySource.Active;
            LimitToCurrentSpecialityCode = false;
            LimitToCurrentFormSelection = false;
            IncludeVersion = false;
            IncludeAnnotation = false;
        }

        public FormQuerySource Source { get; set; }
        public int? MaxResult { get; set; }
        /// <summary>
        /// The constructor does not set this, so it starts as null.
        /// </summary>
        public int? SkipResult { get; set; }
        /// <summary>
        /// Nullable even though the constructor sets false, so a caller can reset it to null, which
        /// the constructor never produces.
        /// </summary>
        public bool? Deleted { get; set; }
        /// <summary>
        /// Nullable like Deleted: the constructor sets true, but null is still a value a caller can
        /// assign.
        /// </summary>
        public bool? IncludeData { get; set; }

        /// <summary>
        /// Permet de desactiver le filtre sur la spécialité en cours
        /// </summary>
        public bool LimitToCurrentSpeciality { get; set; }

        /// <summary>
        /// Permet d'activer le filtre sur les mots clefs
        /// </summary>
        public bool LimitToCurrentSpecialityCode { get; set; }

        /// <summary>
        /// Permet d'activer le filtre sur les types de lettre correspondants au formulaire en cours
        /// </summary>
        public bool LimitToCurrentFormSelection { get; set; }

        /// <summary>
        /// Permet d'activer la récupération de l'information de version pour les lettres
        /// </summary>
        public bool IncludeVersion { get; set; }

        /// <summary>
        /// Permet d'activer la récupération de l'information d'annotation pour les lettres
        /// </summary>
        public bool IncludeAnnotation { get; set; }
    }

    /// <summary>
    /// Base of the filter tree, with no members of its own. The operators let callers combine
    /// conditions with &amp;, | and ! into new nodes.
    /// </summary>
    [Serializable]
    public abstract class Condition
    {
        /// <summary>
        /// Always allocates a new AndCondition and never simplifies, so a &amp; b &amp; c gives
        /// And(And(a, b), c). &amp;&amp; does not compile on Condition because no true/false
        /// operators are defined.
        /// </summary>
        public static Condition operator &(Condition left, Condition right)
        {
            return new AndCondition(left, right);
        }

        /// <summary>
        /// Builds a new OrCondition in the same left-nested way as &amp;, and null operands are
        /// stored as they are.
        /// </summary>
        public static Condition operator |(Condition left, Condition right)
        {
            return new OrCondition(left, right);
        }

        /// <summary>
        /// Wraps the operand each time, so !!x is two nested NotCondition nodes, not x itself.
        /// </summary>
        public static Condition operator !(Condition cond)
        {
            return new NotCondition(cond);
        }
    }
    
    /// <summary>
    /// Binary node joining two sub-conditions. Left and Right keep the order the caller passed.
    /// </summary>
    [Serializable]
    public sealed class AndCondition : Condition
    {
        private readonly Condition m_right;
        private readonly Condition m_left;

        /// <summary>
        /// Stores both operands unchecked, and either may be null.
        /// </summary>
        public AndCondition(Condition left, Condition right)
        {
            this.m_right = right;
            this.m_left = left;
        }

        public Condition Right
        {
            get
            {
                return m_right;
            }
        }

        public Condition Left
        {
            get
            {
                return m_left;
            }
        }
    }

    /// <summary>
    /// Same shape as AndCondition; the node type alone tells a consumer to treat it as a
    /// disjunction.
    /// </summary>
    [Serializable]
    public sealed class OrCondition : Condition
    {
        private readonly Condition m_right;
        private readonly Condition m_left;

        public OrCondition(Condition left, Condition right)
        {
            this.m_right = right;
            this.m_left = left;
        }

        public Condition Right
        {
            get
            {
                return m_right;
            }
        }

        public Condition Left
        {
            get
            {
                return m_left;
            }
        }
    }

    /// <summary>
    /// Unary node holding one sub-condition to negate.
    /// </summary>
    [Serializable]
    public sealed class NotCondition : Condition
    {
        private readonly Condition m_condition;

        public NotCondition(Condition condition)
        {
            this.m_condition = condition;
        }

        public Condition Condition
        {
            get
            {
                return m_condition;
            }
        }
    }

    /// <summary>
    /// Leaf comparison between two expressions of any kind, so NullExpression or a literal may
    /// appear on either side.
    /// </summary>
    [Serializable]
    public sealed class EqualCondition : Condition
    {
        public EqualCondition(Expression left, Expression right)
        {
            this.m_right = right;
            this.m_left = left;
        }

        public Expression Right
        {
            get
            {
                return m_right;
            }
        }

        public Expression Left
        {
            get
            {
                return m_left;
            }
        }

        private readonly Expression m_right;
        private readonly Expression m_left;
    }


    /// <summary>
    /// A dedicated node, so the same filter can be expressed either as this or as NotCondition
    /// around EqualCondition, and a consumer must handle both forms.
    /// </summary>
    [Serializable]
    public sealed class NotEqualCondition : Condition
    {
        public NotEqualCondition(Expression left, Expression right)
        {
            this.m_right = right;
            this.m_left = left;
        }

        public Expression Right
        {
            get
            {
                return m_right;
            }
        }

        public Expression Left
        {
            get
            {
                return m_left;
            }
        }

        private readonly Expression m_right;
        private readonly Expression m_left;
    }

    /// <summary>
    /// Like the other ordered comparisons, it stores Left and Right in the given order, and only
    /// the class tells a consumer which relation applies.
    /// </summary>
    [Serializable]
    public sealed class GreaterThanCondition : Condition
    {
        public GreaterThanCondition(Expression left, Expression right)
        {
            this.m_right = right;
            this.m_left = left;
        }

        public Expression Right
        {
            get
            {
                return m_right;
            }
        }

        public Expression Left
        {
            get
            {
                return m_left;
            }
        }

        private readonly Expression m_right;
        private readonly Expression m_left;
    }

    /// <summary>
    /// Ordered comparison leaf with the same layout as GreaterThanCondition.
    /// </summary>
    [Serializable]
    public sealed class LesserThanCondition : Condition
    {
        public LesserThanCondition(Expression left, Expression right)
        {
            this.m_right = right;
            this.m_left = left;
        }

        public Expression Right
        {
            get
            {
                return m_right;
            }
        }

        public Expression Left
        {
            get
            {
                return m_left;
            }
        }

        private readonly Expression m_right;
        private readonly Expression m_left;
    }

    /// <summary>
    /// Ordered comparison leaf with the same two-operand layout.
    /// </summary>
    [Serializable]
    public sealed class GreaterThanOrEqualCondition : Condition
    {
        public GreaterThanOrEqualCondition(Expression left, Expression right)
        {
            this.m_right = right;
            this.m_left = left;
        }

        public Expression Right
        {
            get
            {
                return m_right;
            }
        }

        public Expression Left
        {
            get
            {
                return m_left;
            }
        }

        private readonly Expression m_right;
        private readonly Expression m_left;
    }

    /// <summary>
    /// Ordered comparison leaf with the same two-operand layout.
    /// </summary>
    [Serializable]
    public sealed class LesserThanOrEqualCondition : Condition
    {
        public LesserThanOrEqualCondition(Expression left, Expression right)
        {
            this.m_right = right;
            this.m_left = left;
        }

        public Expression Right
        {
            get
            {
                return m_right;
            }
        }

        public Expression Left
        {
            get
            {
                return m_left;
            }
        }

        private readonly Expression m_right;
        private readonly Expression m_left;
    }

    /// <summary>
    /// Text-matching leaf: it carries only two operands, with no options such as case sensitivity.
    /// </summary>
    [Serializable]
    public sealed class ContainsCondition : Condition
    {
        public ContainsCondition(Expression left, Expression right)
        {
            this.m_right = right;
            this.m_left = left;
        }

        public Expression Right
        {
            get
            {
                return m_right;
            }
        }

        public Expression Left
        {
            get
            {
                return m_left;
            }
        }

        private readonly Expression m_right;
        private readonly Expression m_left;
    }

    /// <summary>
    /// Text-matching leaf with the same two-operand layout as ContainsCondition.
    /// </summary>
    [Serializable]
    public sealed class StartsWithCondition : Condition
    {
        public StartsWithCondition(Expression left, Expression right)
        {
            this.m_right = right;
            this.m_left = left;
        }

        public Expression Right
        {
            get
            {
                return m_right;
            }
        }

        public Expression Left
        {
            get
            {
                return m_left;
            }
        }

        private readonly Expression m_right;
        private readonly Expression m_left;
    }

    /// <summary>
    /// Text-matching leaf with the same two-operand layout as ContainsCondition.
    /// </summary>
    [Serializable]
    public sealed class EndsWithCondition : Condition
    {
        public EndsWithCondition(Expression left, Expression right)
        {
            this.m_right = right;
            this.m_left = left;
        }

        public Expression Right
        {
            get
            {
                return m_right;
            }
        }

        public Expression Left
        {
            get
            {
                return m_left;
            }
        }

        private readonly Expression m_right;
        private readonly Expression m_left;
    }


    /// <summary>
    /// Membership test of one reference expression against a list. The values array is kept by
    /// reference and may be empty or null, since the constructor checks nothing.
    /// </summary>
    [Serializable]
    public sealed class InCondition : Condition
    {
        public InCondition(Expression reference, Expression[] values)
        {
            this.m_reference = reference;
            this.m_values = values;
        }

        public Expression Reference
        {
            get
            {
                return m_reference;
            }
        }

        public Expression[] Values
        {
            get
            {
                return m_values;
            }
        }

        private readonly Expression m_reference;
        private readonly Expression[] m_values;
    }

    /// <summary>
    /// Marker base for operands, with no members, so consumers tell expressions apart only by
    /// runtime type.
    /// </summary>
    [Serializable]
    public abstract class Expression
    {
    }

    /// <summary>
    /// Abstract holder for a single constant of type T, with no constraint on T. Only the concrete
    /// subclasses below can be created.
    /// </summary>
    [Serializable]
    public abstract class LiteralExpression<T> : Expression
    {
        // Public methods

        public LiteralExpression(T value)
        {
            this.m_value = value;
        }

        // Public properties

        public T Value
        {
            get { return m_value; }
        }

        // Private members

        private readonly T m_value;
    }

    /// <summary>
    /// Date-time constant.
    /// </summary>
    [Serializable]
    public sealed class DateExpression : LiteralExpression<DateTime>
    {
        public DateExpression(DateTime value)
            : base(value)
        { }
    }

    [Serializable]
    public sealed class GuidExpression : LiteralExpression<Guid>
    {
        public GuidExpression(Guid value)
            : base(value)
        { }
    }

    /// <summary>
    /// TimeSpan constant.
    /// </summary>
    [Serializable]
    public sealed class DurationExpression : LiteralExpression<TimeSpan>
    {
        public DurationExpression(TimeSpan value)
            : base(value)
        { }
    }

    /// <summary>
    /// Integer constant.
    /// </summary>
    [Serializable]
    public sealed class IntegerExpression : LiteralExpression<int>
    {
        public IntegerExpression(int value)
            : base(value)
        { }
    }

    /// <summary>
    /// Decimal constant, not floating point.
    /// </summary>
    [Serializable]
    public sealed class RealExpression : LiteralExpression<decimal>
    {
        public RealExpression(decimal value)
            : base(value)
        { }
    }

    /// <summary>
    /// String constant. It can hold null, which is a separate node from NullExpression.
    /// </summary>
    [Serializable]
    public sealed class StringExpression : LiteralExpression<string>
    {
        public StringExpression(string value)
            : base(value)
        { }
    }

    /// <summary>
    /// Boolean constant.
    /// </summary>
    [Serializable]
    public sealed class BooleanExpression : LiteralExpression<bool>
    {
        // Public methods

        public BooleanExpression(bool value)
            : base(value)
        { }
    }

    /// <summary>
    /// Stateless null operand. It does not override Equals, so two instances are not equal by
    /// reference even though they carry the same meaning.
    /// </summary>
    [Serializable]
    public sealed class NullExpression : Expression
    {
        // Public methods

        public NullExpression()
        { }
    }

    /// <summary>
    /// Identifies one item by pairing a nomenclature with the item's Guid.
    /// </summary>
    [Serializable]
    public sealed class NomenclatureExpression : Expression
    {
        // Public methods

        public NomenclatureExpression(INomenclature nomenclature, Guid itemId)
        {
            this.m_nomenclature = nomenclature;
            this.m_itemId = itemId;
        }

        // Public properties

        public INomenclature Nomenclature
        {
            get { return m_nomenclature; }
        }

        public Guid ItemId
        {
            get { return m_itemId; }
        }

        // Private members

        private readonly INomenclature m_nomenclature;
        private readonly Guid m_itemId;
    }

    /// <summary>
    /// Names a field through its model together with the field itself.
    /// </summary>
    [Serializable]
    public sealed class ModelFieldExpression : Expression
    {
        // Public methods

        public ModelFieldExpression(IModel model, IModelField field)
        {
            this.m_model = model;
            this.m_field = field;
        }

        // Public properties

        public IModel Model
        {
            get { return m_model; }
        }

        public IModelField Field
        {
            get { return m_field; }
        }

        // Private members

        private readonly IModel m_model;
        private readonly IModelField m_field;
    }

    /// <summary>
    /// Field path node. The constructors accept only a ModelFieldExpression or another
    /// DotExpression on the left, so a path a.b.c is built left-nested as Dot(Dot(a, b), c).
    /// </summary>
    [Serializable]
    public sealed class DotExpression : Expression
    {
        // Public methods

        public DotExpression(ModelFieldExpression left, ModelFieldExpression right)
        {
            this.m_left = left;
            this.m_right = right;
        }

        /// <summary>
        /// Extends an existing path by one more field. Left is exposed as Expression, so a consumer
        /// must test which of the two kinds it holds.
        /// </summary>
        public DotExpression(DotExpression left, ModelFieldExpression right)
        {
            this.m_left = left;
            this.m_right = right;
        }

        // Public properties

        public Expression Left
        {
            get { return m_left; }
        }

        public ModelFieldExpression Right
        {
            get { return m_right; }
        }

        // Private members

        private readonly Expression m_left;
        private readonly ModelFieldExpression m_right;
    }

    /// <summary>
    /// Wraps a form item field so it can be used as an operand.
    /// </summary>
    [Serializable]
    public class FormItemFieldExpression : Expression
    {
        public FormItemFieldExpression(FormItemField field)
        {
            this.m_field = field;
        }

        public FormItemField Field { get { return m_field; } }

        // Private members
        private FormItemField m_field;
    }

    /// <summary>
    /// Wraps a letter item field so it can be used as an operand.
    /// </summary>
    [Serializable]
    public class LetterItemFieldExpression : Expression
    {
        public LetterItemFieldExpression(LetterItemField field)
        {
            this.m_field = field;
        }

        public LetterItemField Field { get { return m_field; } }

        // Private members
        private LetterItemField m_field;
    }

    /// <summary>
    /// Wraps a nomenclature item field so it can be used as an operand.
    /// </summary>
    [Serializable]
    public class NomenclatureItemFieldExpression : Expression
    {
        public NomenclatureItemFieldExpression(NomenclatureItemField field)
        {
            this.m_field = field;
        }

        public NomenclatureItemField Field { get { return m_field; } }

        // Private members
        private NomenclatureItemField m_field;
    }
}
