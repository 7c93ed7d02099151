/*
 * Gives one Get overload for each of thirty form element types that serve as value sources, so a
 * caller can compute a T per element kind without type checks. The list covers plain inputs such
 * as text boxes, pickers and drop-downs, and it also covers containers, insert elements, grids,
 * charts, error summaries, timelines and tables. Every implementation must return a T for all
 * thirty.
 */
namespace Forms.Module.Common.Entities
{
    public interface IValueSourceElementSwitch<T>
    {
        T Get(PhotoViewerElement entity);
        T Get(SingleLineTextBoxElement entity);
        T Get(NomenclaturePopupElement entity);
        T Get(MultipleLineTextBoxElement entity);
        T Get(MultipleLineRichTextBoxElement entity);
        T Get(DatePickerElement entity);
        T Get(MonthPickerElement entity);
        T Get(TimePickerElement entity);
        T Get(CheckboxElement entity);
        T Get(SliderElement entity);
        T Get(DropDownListInsertElement entity);
        T Get(DropDownListAutocompleteElement entity);
        T Get(DropDownListElement entity);
        T Get(EditableDropDownListElement entity);
        T Get(EditableDropDownListPracticianElement entity);
        T Get(HierarchicalDropDownListElement entity);
        T Get(DropDownListPracticianElement entity);
        T Get(DropDownListInterventionTypeElement entity);
        T Get(RadioGroupElement entity);
        /// <summary>
        /// Container, insert, grid, chart and table elements appear in the same list as the input
        /// controls, so an implementation must give them a result too.
        /// </summary>
        T Get(ViewContainerElement entity);
        T Get(ChildFormContainerElement entity);
        T Get(SingleInsertElement entity);
        T Get(MultipleInsertStackElement entity);
        T Get(MultipleInsertTabsElement entity);
        T Get(MultipleInsertTableElement entity);
        T Get(DataGridElement entity);
        T Get(CategoryChartElement entity);
        T Get(ErrorSummaryElement entity);
        T Get(TimeLineElement entity);
        T Get(TableElement entity);
    }
}
