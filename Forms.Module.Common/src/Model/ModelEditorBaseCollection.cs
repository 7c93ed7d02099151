using System.Collections.ObjectModel;

namespace Forms.Module.Common.Model
{
    /// <summary>
    /// Entries of a repeated sub-form field. Each entry added, inserted or set here gets the field
    /// as its InsertParentModelField, which is how an entry finds its own index; an entry removed
    /// or replaced, or dropped by Clear, loses it.
    /// </summary>
    public sealed class ModelEditorBaseCollection<T> : Collection<T> where T : ModelEditorBase
    {
        private readonly MultipleInsertModelFieldEditor m_owner;

        public ModelEditorBaseCollection(MultipleInsertModelFieldEditor owner)
        {
            m_owner = owner;
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.InsertParentModelField = m_owner;
        }

        protected override void SetItem(int index, T item)
        {
            // The replaced entry is released first, so setting an entry onto itself keeps its parent.
            this[index].InsertParentModelField = null;
            base.SetItem(index, item);
            item.InsertParentModelField = m_owner;
        }

        protected override void RemoveItem(int index)
        {
            this[index].InsertParentModelField = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (T item in this)
                item.InsertParentModelField = null;
            base.ClearItems();
        }
    }
}
