/*
 * A visitor that strips data from a loaded module tree: it nulls descriptions and annotations,
 * empties external files, clears reference URLs and versions, detaches the children of each folder
 * from their parent and blanks the text and values of nomenclature items. The only entry point is
 * the static ClearUnsusedEntitiesOf, because the constructor is private. Traversal goes through
 * referenced modules, folders, nomenclatures and nested items by calling Accept(this) on each.
 */
using System;
using Forms.Module.Common.Entities;

namespace Forms.Module.Common.Module
{
	public class ModuleUnusedEntitiesClearVisitor : EntityVisitorBase
	{
		/// <summary>
		/// Private, so instances exist only inside ClearUnsusedEntitiesOf.
		/// </summary>
		private ModuleUnusedEntitiesClearVisitor()
		{
		}


		public static void ClearUnsusedEntitiesOf(Entities.Module module)
		{
			// A new visitor is created for each call, so separate calls share no state.
			module.Accept(new ModuleUnusedEntitiesClearVisitor());
		}


		public override void Visit(Entities.Module entity)
		{
			entity.Description = null;
			entity.ExternalFiles = new ExternalFile[0];

			foreach (ModuleReference moduleReference in entity.ModuleReferences)
			{
				moduleReference.Url = null;
				moduleReference.Version = null;

				// A reference with no loaded Module only loses its Url and Version.
				if (moduleReference.Module != null)
				{
					moduleReference.Module.Accept(this);
				}
			}

			foreach (Folder folder in entity.Folders)
			{
				folder.Accept(this);
			}

			foreach (Entities.Nomenclature nomenclature in entity.Nomenclatures)
			{
				nomenclature.Accept(this);
			}
		}


		/// <summary>
		/// Parent links of the direct children are cleared first. Recursion still works afterwards
		/// because subfolders and nomenclatures are reached through entity.Folders and
		/// entity.Nomenclatures, not through Parent.
		/// </summary>
		public override void Visit(Folder entity)
		{
			foreach (Event _event in entity.Events)
			{
				_event.Parent = null;
			}

			foreach (Folder folder in entity.Folders)
			{
				folder.Parent = null;
			}

			foreach (Entities.Form form in entity.Forms)
			{
				form.Parent = null;
			}

			foreach (Image image in entity.Images)
			{
				image.Parent = null;
			}

			foreach (Entities.Insert insert in entity.Inserts)
			{
				insert.Parent = null;
			}

			foreach (Entities.Letter letter in entity.Letters)
			{
				letter.Parent = null;
			}

			foreach (Entities.Nomenclature nomenclature in entity.Nomenclatures)
			{
				nomenclature.Parent = null;
			}

			foreach (Entities.Page page in entity.Pages)
			{
				page.Parent = null;
			}

			foreach (Folder folder in entity.Folders)
			{
				folder.Accept(this);
			}

			foreach (Entities.Nomenclature nomenclature in entity.Nomenclatures)
			{
				nomenclature.Accept(this);
			}

			entity = null;
		}


		public override void Visit(Entities.Nomenclature entity)
		{
			entity.Annotation = null;

			foreach (NomenclatureItem item in entity.Items)
			{
				item.Accept(this);
			}
		}


		public override void Visit(NomenclatureItem entity)
		{
			entity.Annotation = null;
			entity.Description = null;
			entity.Title = null;
			// Values become an empty array rather than null.
			entity.Values = new ModelFieldValue[0];

			foreach (NomenclatureItem item in entity.Items)
			{
				item.Accept(this);
			}
		}
	}
}
