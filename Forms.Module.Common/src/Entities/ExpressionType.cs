/*
 * Lists the kinds of value an expression can result in. No member has an explicit number, so Null
 * is 0 and the default, and each later member counts up from it.
 */
using System;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente le type résultant d'une expression.
    /// </summary>
    public enum ExpressionType
    {
        Null,
        Integer,
        Real,
        String,
        Boolean,
        Date,
        Duration,
        NomenclatureItem,
        InsertItem,
        MultipleInsertItem,
        InsertType,
        TranslatedString,
        TranslatedRichText,
        UnexpectedType,
        File,
        TimeLineItem,
        TableItem
    }
}
