/*
 * Base class for the nomenclature items used in editing. Its three constructors fill the same
 * read-only fields from different sources: a hierarchy node looked up in
 * EditionContext.NomenclaturesValeurs, a NomenclatureItem, or a serialized ObjectNode. Each
 * constructor builds its children through the module descriptor's factory methods, so a whole
 * subtree is created recursively. GetData writes the item back as an ObjectNode using the same
 * keys the node constructor reads, adds subclass data through GetModelData and recurses into the
 * children. Subclasses also return field values by name.
 */
using System;
using System.Collections.Generic;
using Forms.Module.Contracts;
using Entities = Forms.Module.Common.Entities;

namespace Forms.Module.Common.Nomenclature
{
	public abstract class NomenclatureItemBase
	{
		private readonly EditionContext m_context;
		private readonly Entities.Nomenclature m_nomenclature;
		private readonly Guid m_id;
		private readonly String m_title;
		private readonly Boolean m_isSelectable;
		private readonly Boolean m_actif;
		private readonly NomenclatureItemBase[] m_items;
		private readonly Guid? m_parent_Id;
		/// <summary>
		/// The only mutable field. The first two constructors set it to false, the node constructor
		/// reads it, and the setter can change it later.
		/// </summary>
		private Boolean m_isExternal;

		public NomenclatureItemBase(EditionContext context, Entities.Nomenclature nomenclature, Entities.NomenclatureHierarchie hierarchie)
		{
			// The values come from the static EditionContext.NomenclaturesValeurs, keyed by the
			// hierarchy node's Id, and not from the context parameter.
			var vdict = EditionContext.NomenclaturesValeurs;
			NomenclatureItem val = null;
			// An id that is missing from the dictionary leaves val null, so reading val.Id throws
			// NullReferenceException.
			vdict.TryGetValue(hierarchie.Id, out val);

			m_context = context;
			m_nomenclature = nomenclature;
			m_id = val.Id;
			m_title = val.Title;
			m_isSelectable = val.IsSelectable;
			m_isExternal = false;
			m_actif = val.Actif;
			m_parent_Id = val.PereNomenclatureElementId;

			if (hierarchie.Items != null)
			{
				// Only the shape of the tree comes from the hierarchy; each child goes back
				// through the descriptor, which calls this constructor again.
				m_items = new NomenclatureItemBase[hierarchie.Items.Count];
				for (Int32 i = 0; i < hierarchie.Items.Count; i++)
				{
					m_items[i] = m_context.Module.Descriptor.CreateNomenclatureItem(context, nomenclature, hierarchie.Items[i]);
				}
			}
			else
			{
				// Null rather than an empty array when there are no children; GetData treats both
				// cases the same way.
				m_items = null;
			}
		}

		public NomenclatureItemBase(EditionContext context, Entities.Nomenclature nomenclature, NomenclatureItem item)
		{
			m_context = context;
			m_nomenclature = nomenclature;
			m_id = item.Id;
			m_title = item.Title;
			m_isSelectable = item.IsSelectable;
			m_isExternal = false;
			m_actif = item.Actif;
			m_parent_Id = item.PereNomenclatureElementId;

			if (item.Items != null)
			{
				m_items = new NomenclatureItemBase[item.Items.Length];
				for (Int32 i = 0; i < m_items.Length; i++)
				{
					m_items[i] = m_context.Module.Descriptor.CreateNomenclatureItem(context, nomenclature, item.Items[i]);
				}
			}
			else
			{
				m_items = null;
			}
		}

		public NomenclatureItemBase(EditionContext context, Entities.Nomenclature nomenclature, ObjectNode node)
		{
			m_context = context;
			m_nomenclature = nomenclature;
			// The id and the three flags are required, because .Value throws if they have no
			// value. The title, parent_Id and "$items" may be absent.
			m_id = node.GetGuid("$id").Value;
			m_title = node.GetString("$title");
			m_isSelectable = node.GetBool("$is_selectable").Value;
			m_isExternal = node.GetBool("$is_external").Value;
			m_actif = node.GetBool("$is_actif").Value;

			// This key has no "$" prefix, which matches what GetData writes.
			var parentId = node.GetGuid("parent_Id");
			if (parentId != null)
			{
				this.m_parent_Id = parentId.Value;
			}

			var itemsNode = node.GetArray("$items");

			// When "$items" is absent, m_items stays null.
			if (itemsNode != null)
			{
				m_items = new NomenclatureItemBase[itemsNode.Count];
				for (Int32 i = 0; i < m_items.Length; i++)
				{
					// Each entry is cast to ObjectNode, so any other node kind throws
					// InvalidCastException.
					m_items[i] = m_context.Module.Descriptor.CreateNomenclatureItemFromNode(context, nomenclature, (ObjectNode)itemsNode[i]);
				}
			}
		}


		public EditionContext Context
		{
			get
			{
				return m_context;
			}
		}


		public Entities.Nomenclature Nomenclature
		{
			get
			{
				return m_nomenclature;
			}
		}


		public Guid Id
		{
			get
			{
				return m_id;
			}
		}


		public String Title
		{
			get
			{
				return m_title;
			}
		}


		public Boolean IsSelectable
		{
			get
			{
				return m_isSelectable;
			}
		}

		public Boolean Actif
		{
			get
			{
				return m_actif;
			}
		}


		public NomenclatureItemBase[] Items
		{
			get
			{
				return m_items;
			}
		}


		public Boolean IsExternal
		{
			get
			{
				return m_isExternal;
			}
			set
			{
				m_isExternal = value;
			}
		}


		public Guid? ParentId
		{
			get
			{
				return m_parent_Id;
			}
		}

		public ObjectNode GetData()
		{
			var model = new ObjectNode();
			// The "N" format writes the Guid as 32 hex digits with no hyphens.
			model.Add("$id", m_id.ToString("N"));
			model.Add("$title", m_title);
			model.Add("$is_selectable", m_isSelectable);
			model.Add("$is_external", m_isExternal);
			model.Add("$is_actif", m_actif);
			if (m_parent_Id != null)
			{
				// parent_Id is written only when it is set.
				model.Add("parent_Id", m_parent_Id);
			}
			// Subclass data goes in after the base keys and before "$items".
			this.GetModelData(model);
			// Null and empty children both leave out "$items". An item with zero children that is
			// reloaded through the node constructor therefore gets null Items.
			if (m_items != null && m_items.Length != 0)
			{
				// On crée le conteneur des composants
				var itemsNode = new ArrayNode();
				foreach (var item in this.m_items)
				{
					itemsNode.Add(item.GetData());
				}
				model.Add("$items", itemsNode);
			}
			return model;
		}

		protected abstract void GetModelData(ObjectNode data);

		/// <summary>
		/// Does nothing by default; overrides add ids to the set supplied by the caller.
		/// </summary>
		public virtual void GetPracticianIds(HashSet<Int32> ids)
		{
		}

		#region " Access to the value of a specific field member "

		/// <summary>
		/// How fieldName is resolved is left entirely to the subclass.
		/// </summary>
		public abstract Object GetFieldValue(String fieldName);

		#endregion
	}
}
