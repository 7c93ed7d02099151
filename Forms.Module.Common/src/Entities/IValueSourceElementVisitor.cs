/*
 * Side-effect counterpart of IValueSourceElementSwitch: it lists the same thirty element types in
 * the same order, and each Visit returns nothing. An implementation acts on each element directly
 * or records results in its own state. A new value-source element type should be added to both
 * interfaces so that both dispatch styles can reach it.
 */
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Because Visit returns void, any value collected while visiting elements must be stored by
    /// the implementation itself.
    /// </summary>
    public interface IValueSourceElementVisitor
    {
        void Visit(PhotoViewerElement entity);
        void Visit(SingleLineTextBoxElement entity);
        void Visit(NomenclaturePopupElement entity);
        void Visit(MultipleLineTextBoxElement entity);
        void Visit(MultipleLineRichTextBoxElement entity);
        void Visit(DatePickerElement entity);
        void Visit(MonthPickerElement entity);
        void Visit(TimePickerElement entity);
        void Visit(CheckboxElement entity);
        void Visit(SliderElement entity);
        void Visit(DropDownListInsertElement entity);
        void Visit(DropDownListAutocompleteElement entity);
        void Visit(DropDownListElement entity);
        void Visit(EditableDropDownListElement entity);
        void Visit(EditableDropDownListPracticianElement entity);
        void Visit(HierarchicalDropDownListElement entity);
        void Visit(DropDownListPracticianElement entity);
        void Visit(DropDownListInterventionTypeElement entity);
        void Visit(RadioGroupElement entity);
        /// <summary>
        /// View and child-form containers are visited through the same interface as simple inputs,
        /// with one overload each.
        /// </summary>
        void Visit(ViewContainerElement entity);
        void Visit(ChildFormContainerElement entity);
        void Visit(SingleInsertElement entity);
        void Visit(MultipleInsertStackElement entity);
        void Visit(MultipleInsertTabsElement entity);
        void Visit(MultipleInsertTableElement entity);
        void Visit(DataGridElement entity);
        void Visit(CategoryChartElement entity);
        void Visit(ErrorSummaryElement entity);
        void Visit(TimeLineElement entity);
        void Visit(TableElement entity);
    }
}
