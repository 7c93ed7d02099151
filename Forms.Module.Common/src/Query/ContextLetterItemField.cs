/*
 * Wraps a letter item field and turns it into query building blocks: ascending or descending sort
 * specifications and an is-null condition. Every property access builds a new object around the
 * same wrapped field.
 */
using Forms.Module.Contracts;
using Forms.Module.Contracts.Query;

namespace Forms.Module.Common.Query
{
    public abstract class ContextLetterItemField
    {
        private readonly LetterItemField m_itemField;

        public ContextLetterItemField(LetterItemField itemField)
        {
            m_itemField = itemField;
        }

        internal LetterItemField ItemField
        {
            get { return m_itemField; }
        }

        public SortedLetterItemField Ascending
        {
            get { return new SortedLetterItemField(m_itemField, Direction.Ascending); }
        }

        public SortedLetterItemField Descending
        {
            get { return new SortedLetterItemField(m_itemField, Direction.Descending); }
        }

        /// <summary>
        /// The null test is an EqualCondition against a NullExpression, leaving the query layer to
        /// decide how a null comparison is emitted.
        /// </summary>
        public Condition IsNull
        {
            get { return new EqualCondition(new LetterItemFieldExpression(m_itemField), new NullExpression()); }
        }
    }
}
