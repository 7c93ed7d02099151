using Forms.Module.Contracts;

namespace Forms.Module.Common.Query
{
    /// <summary>
    /// Поле буквы типа целое число.
    /// </summary>
    public class IntegerLetterItemField : NumericLetterItemField
    {
        /// <summary>
        /// Поле буквы типа целое число.
        /// </summary>
        /// <param name="itemField">Поле буквы</param>
        public IntegerLetterItemField(LetterItemField itemField) : base(itemField) { }
    }
}
