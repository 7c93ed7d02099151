/*
 * Nullable integer value of a field editor, which unlike the date editor can also be set.
 */
namespace Forms.Module.Common.Model
{
    public interface IIntegerModelFieldEditor
    {
        int? Value { get; set; }
    }
}
