/*
 * Represents a nomenclature made of a model, a view, item entities, a type, an access mode, a
 * translated label, an items-title expression and an ignore flag. ReadData reads all of these from
 * XML, and SetParent links them under this entity. Through Forms.Module.Contracts.INomenclature it
 * exposes contract-side counterparts: entity enums are mapped by name to contract enums, the label
 * is given in French, and items are converted into contract NomenclatureItem values. That
 * conversion fills the private m_items list in InternalPrepare. OriginalItems calls Prepare before
 * copying m_items, and ClearItems empties it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Nomenclature
    /// </summary>
    public sealed class Nomenclature : ModuleItem, IViewsContainer, Forms.Module.Contracts.INomenclature, IModelScope, Forms.Module.Contracts.IIgnorableEntity
    {
        private Model m_Model;
        private View m_View;
        private NomenclatureItem[] m_Items;
        private NomenclatureType m_Type;
        private bool m_HasCustomView;
        private int m_MaxDepth;
        private NomenclatureAccessMode m_IsVisible;
        private TranslatedString m_Label;
        private Expression m_ItemsTitle;
        private bool m_IsIgnored;

        /// <summary>
        /// Yields exactly one element, the View property, even when View is null, so callers may
        /// receive a single null entry.
        /// </summary>
        public IEnumerable<View> Views
        {
            get { yield return View; }
        }

        /// <summary>
        /// Each Items entry becomes one contract item with a short index that starts at 0 in array
        /// order; for example, three items get 0, 1 and 2. The two trailing arguments are passed as
        /// null. m_items is not cleared here; ClearItems is the only member shown that empties it.
        /// </summary>
        protected override void InternalPrepare()
        {
            short index = 0;
            foreach (var item in Items)
            {
                m_items.Add(item.GetContractsNomenclatureItem(this, index++, null, null));
            }
        }

        bool Forms.Module.Contracts.IIgnorableEntity.IsIgnored
        {
            get { return IsIgnored; }
        }

        IEnumerable<Forms.Module.Contracts.NomenclatureItem> Forms.Module.Contracts.INomenclature.OriginalItems
        {
            get
            {
                // ToArray returns a snapshot, so later changes to m_items do not alter a result
                // already handed out.
                Prepare();
                return m_items.ToArray();
            }
        }

        /// <summary>
        /// Empties only the prepared contract items; the Items entity array is untouched.
        /// </summary>
        public void ClearItems()
        {
            m_items.Clear();
        }

        /// <summary>
        /// Only the French text of Label is exposed, and a null Label makes this getter throw.
        /// </summary>
        string Forms.Module.Contracts.INomenclature.Label { get { return Label.French; } }
        Forms.Module.Contracts.IModel Forms.Module.Contracts.INomenclature.Model { get { return Model; } }
        Forms.Module.Contracts.IView Forms.Module.Contracts.INomenclature.View { get { return View; } }
        /// <summary>
        /// Each entity NomenclatureType maps to the contract value of the same name, and any other
        /// value throws. An enum member added on the entity side therefore needs a matching case
        /// here.
        /// </summary>
        Forms.Module.Contracts.NomenclatureType Forms.Module.Contracts.INomenclature.Type
        {
            get
            {
                switch (Type)
                {
                    case NomenclatureType.Simple: return Forms.Module.Contracts.NomenclatureType.Simple;
                    case NomenclatureType.Advanced: return Forms.Module.Contracts.NomenclatureType.Advanced;
                    case NomenclatureType.Practician: return Forms.Module.Contracts.NomenclatureType.Practician;
                    default: throw new Exception("Unexpected nomenclature type");
                }
            }
        }

        /// <summary>
        /// Same one-to-one mapping for the access mode: None, Admin and Everyone carry over, and
        /// any other value throws.
        /// </summary>
        Forms.Module.Contracts.NomenclatureAccessMode Forms.Module.Contracts.INomenclature.IsVisible
        {
            get
            {
                switch (IsVisible)
                {
                    case Entities.NomenclatureAccessMode.None: return Forms.Module.Contracts.NomenclatureAccessMode.None;
                    case Entities.NomenclatureAccessMode.Admin: return Forms.Module.Contracts.NomenclatureAccessMode.Admin;
                    case Entities.NomenclatureAccessMode.Everyone: return Forms.Module.Contracts.NomenclatureAccessMode.Everyone;
                    default: throw new Exception("Unexpected nomenclature access mode");
                }
            }
        }

        /// <summary>
        /// Returns the same object as the Model property.
        /// </summary>
        public Model GetModel()
        {
            return Model;
        }

        /// <summary>
        /// Holds the contract items built by InternalPrepare. Because it is readonly, the list
        /// instance is never replaced; it is only filled and cleared.
        /// </summary>
        private readonly List<Forms.Module.Contracts.NomenclatureItem> m_items = new List<Forms.Module.Contracts.NomenclatureItem>();

        internal Nomenclature(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Model != null)
                m_Model.SetParent(this);
            if (m_View != null)
                m_View.SetParent(this);
            // Iterated without a null check; ReadData defaults Items to an empty array.
            foreach (NomenclatureItem entity in m_Items)
                entity.SetParent(this);
            if (m_Label != null)
                m_Label.SetParent(this);
            if (m_ItemsTitle != null)
                m_ItemsTitle.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Model = ReadEntity<Model>(this, entities, element, "Model", null);
            m_View = ReadEntity<View>(this, entities, element, "View", null);
            // Fallbacks: an empty Items array, Simple type, MaxDepth 0, IsVisible None and false
            // flags. Model, View, Label and ItemsTitle stay null if absent.
            m_Items = ReadEntities<NomenclatureItem>(this, entities, element, "Items", new NomenclatureItem[] { });
            m_Type = ReadEnum<NomenclatureType>(this, entities, element, "Type", NomenclatureType.Simple);
            m_HasCustomView = ReadBool(this, entities, element, "HasCustomView", false);
            m_MaxDepth = ReadInt(this, entities, element, "MaxDepth", 0);
            m_IsVisible = ReadEnum<NomenclatureAccessMode>(this, entities, element, "IsVisible", NomenclatureAccessMode.None);
            m_Label = ReadEntity<TranslatedString>(this, entities, element, "Label", null);
            m_ItemsTitle = ReadEntity<Expression>(this, entities, element, "ItemsTitle", null);
            m_IsIgnored = ReadBool(this, entities, element, "IsIgnored", false);
            base.ReadData(entities, element);
        }

        public Model Model
        {
            get { return m_Model; }
            set { m_Model = value; }
        }

        public View View
        {
            get { return m_View; }
            set { m_View = value; }
        }

        public NomenclatureItem[] Items
        {
            get { return m_Items; }
            set { m_Items = value; }
        }

        public NomenclatureType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public bool HasCustomView
        {
            get { return m_HasCustomView; }
            set { m_HasCustomView = value; }
        }

        public int MaxDepth
        {
            get { return m_MaxDepth; }
            set { m_MaxDepth = value; }
        }

        public NomenclatureAccessMode IsVisible
        {
            get { return m_IsVisible; }
            set { m_IsVisible = value; }
        }

        public TranslatedString Label
        {
            get { return m_Label; }
            set { m_Label = value; }
        }

        public Expression ItemsTitle
        {
            get { return m_ItemsTitle; }
            set { m_ItemsTitle = value; }
        }

        public bool IsIgnored
        {
            get { return m_IsIgnored; }
            set { m_IsIgnored = value; }
        }

        #region Visitor
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IEntitySwitch<T> s) { return s.Get(this); }
        #endregion
    }
}
