/*
 * Declares a value-returning switch and a void visitor over the same 51 form element types, in the
 * same order, from View to TableElement. IElementSwitch<T> suits a walk in which each node must
 * produce a result of type T. IElementVisitor suits a walk that only acts on nodes or gathers data
 * into its own fields. Overloads bind on the compile-time type of the argument, so an element held
 * through a more general reference needs its own dispatch step before either interface is reached.
 */
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Covers only part of the element block in IEntitySwitch&lt;T&gt;. That interface also lists
    /// RowElement, ColumnElement, InsertViews, the chart series and plot band types, TimeLineField
    /// and TableField, and none of these has a member here. An IElementSwitch&lt;T&gt; implementer
    /// therefore cannot be handed those types directly.
    /// </summary>
    public interface IElementSwitch<T>
    {
        T Get(View entity);
        T Get(GridElement entity);
        T Get(ScrollViewerElement entity);
        T Get(GroupElement entity);
        T Get(PanelElement entity);
        T Get(ImageElement entity);
        T Get(CellElement entity);
        T Get(TabsElement entity);
        T Get(TabElement entity);
        T Get(LabelElement entity);
        T Get(ExpressionLabelElement entity);
        T Get(TooltipElement entity);
        T Get(MemoElement entity);
        T Get(ButtonElement entity);
        T Get(OpenChildFicheByViewElement entity);
        T Get(OpenChildFicheByParameterElement entity);
        T Get(NomenclatureDropDownListHelpElement entity);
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
        /// <summary>
        /// The eight drop-down list variants each get their own member rather than sharing one. An
        /// implementer can therefore treat the insert, autocomplete, editable, practician,
        /// hierarchical and intervention type forms differently, and it has to supply all eight.
        /// </summary>
        T Get(DropDownListInsertElement entity);
        T Get(DropDownListAutocompleteElement entity);
        T Get(DropDownListElement entity);
        T Get(EditableDropDownListElement entity);
        T Get(EditableDropDownListPracticianElement entity);
        T Get(HierarchicalDropDownListElement entity);
        T Get(DropDownListPracticianElement entity);
        T Get(DropDownListInterventionTypeElement entity);
        T Get(RadioGroupElement entity);
        T Get(ViewContainerElement entity);
        T Get(IFrameContainerElement entity);
        T Get(ChildFormContainerElement entity);
        T Get(SingleInsertElement entity);
        T Get(MultipleInsertStackElement entity);
        T Get(MultipleInsertTabsElement entity);
        T Get(MultipleInsertTableElement entity);
        T Get(MultipleInsertTableHeaderElement entity);
        T Get(DataGridElement entity);
        T Get(DataGridColumnElement entity);
        /// <summary>
        /// Only the chart containers appear here. Their series and plot band types have members in
        /// IEntitySwitch&lt;T&gt; but not in this interface.
        /// </summary>
        T Get(CategoryChartElement entity);
        T Get(XYChartElement entity);
        T Get(ErrorSummaryElement entity);
        T Get(TimeLineElement entity);
        T Get(TableElement entity);
    }

    /// <summary>
    /// Has the same list, in the same order, as IElementSwitch&lt;T&gt;. A type added to one and
    /// not the other still compiles, so the two lists can drift apart without any error.
    /// </summary>
    public interface IElementVisitor
    {
        /// <summary>
        /// View comes first here and in IElementSwitch&lt;T&gt;, and it is also listed in
        /// IEntitySwitch&lt;T&gt;, so one View can be dispatched through any of the three
        /// contracts.
        /// </summary>
        void Visit(View entity);
        void Visit(GridElement entity);
        void Visit(ScrollViewerElement entity);
        void Visit(GroupElement entity);
        void Visit(PanelElement entity);
        void Visit(ImageElement entity);
        void Visit(CellElement entity);
        void Visit(TabsElement entity);
        void Visit(TabElement entity);
        void Visit(LabelElement entity);
        void Visit(ExpressionLabelElement entity);
        void Visit(TooltipElement entity);
        void Visit(MemoElement entity);
        void Visit(ButtonElement entity);
        void Visit(OpenChildFicheByViewElement entity);
        void Visit(OpenChildFicheByParameterElement entity);
        void Visit(NomenclatureDropDownListHelpElement entity);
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
        void Visit(ViewContainerElement entity);
        void Visit(IFrameContainerElement entity);
        void Visit(ChildFormContainerElement entity);
        void Visit(SingleInsertElement entity);
        void Visit(MultipleInsertStackElement entity);
        void Visit(MultipleInsertTabsElement entity);
        void Visit(MultipleInsertTableElement entity);
        void Visit(MultipleInsertTableHeaderElement entity);
        void Visit(DataGridElement entity);
        void Visit(DataGridColumnElement entity);
        void Visit(CategoryChartElement entity);
        void Visit(XYChartElement entity);
        void Visit(ErrorSummaryElement entity);
        void Visit(TimeLineElement entity);
        void Visit(TableElement entity);
    }
}
