/*
 * Six control kinds, from TextBox at 0 through TextArea at 5.
 */
namespace Forms.Module.Contracts
{
    public enum TypeControl
    {
        TextBox,
        Checkbox,
        Combobox,
        DatePicker,
        Button,
        TextArea
    }
}
