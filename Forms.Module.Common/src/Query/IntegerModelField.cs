using System;
using Forms.Module.Common.Entities;

namespace Forms.Module.Common.Query
{
    /// <summary>
    /// Поле типа целое число.
    /// </summary>
    public class IntegerModelField : NumericModelField
    {
        /// <summary>
        /// Поле типа целое число.
        /// </summary>
        /// <param name="id">Идентификатор поля</param>
        public IntegerModelField(Guid id) : base(id) { }
    }
}
