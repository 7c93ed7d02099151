/*
 * Loads a module definition from the embedded "Module.xml" resource of the concrete subclass's
 * assembly, builds its entity tree into an id-indexed dictionary and exposes the result to a host
 * through IModule. The constructor reads the XML first and then creates four resources embedded in
 * this common assembly. Startup must run before the two stylesheets are usable, because it
 * rewrites both with the URL the host gives for the image resource. Subclasses supply the
 * factories for form, letter, model, insert and nomenclature items, and the two bulk insert
 * helpers here loop over those factories. Returning null from InitializeLifetimeService gives the
 * remoting object an infinite lease.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

using Forms.Module.Contracts;
using Entities = Forms.Module.Common.Entities;

namespace Forms.Module.Common.Module
{
	public abstract class ModuleDescriptorBase : MarshalByRefObject, IModule, IModuleNode, IModuleClearable
	{
		/// <summary>
		/// Every entity read from Module.xml, keyed by its Guid. Load hands it to the
		/// Entities.Module constructor and to ReadData, then calls Prepare on each value; GetEntity
		/// reads it afterwards.
		/// </summary>
		private readonly Dictionary<Guid, Entities.Entity> m_entities;
		private readonly Entities.Module m_module;
		private readonly IResource m_mainJs;
		private readonly IResource m_images;
		/// <summary>
		/// Not readonly because Startup swaps it for a copy whose image placeholder has been
		/// replaced; m_mainTouchCss works the same way.
		/// </summary>
		private IResource m_mainCss;
		private IResource m_mainTouchCss;
		/// <summary>
		/// Set by Startup and cleared by Shutdown, so it is null before the first Startup and after
		/// Shutdown.
		/// </summary>
		private IModuleHost m_host;


		public Entities.Module Module
		{
			get
			{
				return m_module;
			}
		}

		public ModuleDescriptorBase()
		{
			m_entities = new Dictionary<Guid, Entities.Entity>();
			// m_entities has to exist before this call, because Load passes it into the entity
			// tree.
			m_module = Load();
			// This back-reference lets entities reach the descriptor's factories;
			// NomenclatureItemBase, for example, builds its children through
			// context.Module.Descriptor.
			m_module.Descriptor = this;

			// These four come from ModuleDescriptorBase's own assembly, not the subclass's. The
			// final flag is true here and false for the other three.
			m_mainJs = new Resource("MAIN_JS", "application/javascript", typeof(ModuleDescriptorBase).Assembly, "Forms.Module.Common.Resources.Javascript.js", true);
			m_images = new Resource("IMAGES", "image/png", typeof(ModuleDescriptorBase).Assembly, "Forms.Module.Common.Resources.Images.png", false);
			m_mainCss = new Resource("MAIN_CSS", "text/css", typeof(ModuleDescriptorBase).Assembly, "Forms.Module.Common.Resources.Stylesheet.css", false);
			m_mainTouchCss = new Resource("MAIN_TOUCH_CSS", "text/css", typeof(ModuleDescriptorBase).Assembly, "Forms.Module.Common.Resources.TouchStylesheet.css",false);
		}


		private Entities.Module Load()
		{
			// GetType() selects the assembly of the concrete subclass, so each module ships its
			// own Module.xml. If that resource is missing, construction fails.
			using (Stream stream = this.GetType().Assembly.GetManifestResourceStream("Module.xml"))
			{
				Byte[] data = new Byte[stream.Length];
				stream.Read(data, 0, data.Length);

				// The raw bytes are decoded as UTF-8 before parsing.
				return Load(Encoding.UTF8.GetString(data));
			}
		}


		private Entities.Module Load(String xml)
		{
			XmlDocument document = new XmlDocument();
			document.PreserveWhitespace = false;
			// PreserveWhitespace is set before LoadXml, so whitespace-only text nodes are not kept
			// in the document.
			document.LoadXml(xml);

			// The root element's Id attribute must parse as a Guid, or the Guid constructor
			// throws.
			Entities.Module module = new Entities.Module(m_entities, new Guid(document.DocumentElement.GetAttribute("Id")));

			module.ReadData(m_entities, document.DocumentElement);
			// A null parent marks this module as the root of the tree.
			module.SetParent(null);

			// Prepare runs only after the whole tree has been read and parented, so each entity
			// can rely on the full dictionary being filled.
			foreach (Entities.Entity entity in m_entities.Values)
			{
				entity.Prepare();
			}

			return module;
		}

		/// <summary>
		/// récupère l'entité à partir de son identifiant
		/// </summary>
		public T GetEntity<T>(Guid id) where T : Entities.Entity
		{
			// Throws KeyNotFoundException for an unknown id and InvalidCastException if the stored
			// entity is not a T.
			return (T)m_entities[id];
		}

		public abstract Form.FormItemBase CreateFormItem(EditionContext context, Entities.Form form, FormItem fiche);

		public abstract Letter.LetterItemBase CreateLetterItem(EditionContext context, Entities.Letter letter, LetterItem fiche);

		public Guid Id
		{
			get
			{
				return m_module.Id;
			}
		}

		public String Name
		{
			get
			{
				return m_module.Name;
			}
		}

		public abstract Model.ModelEditorBase CreateModelEditor(EditionContext context, Entities.Model model);

		public abstract Insert.InsertItemBase CreateInsertItem(EditionContext context,
			XmlElement insertElement, List<Type> insertTypes);

		/// <summary>
		/// récupère une collection d'éléments en création
		/// </summary>
		public IEnumerable<T> CreateInsertItems<T>(EditionContext context, XmlElement insertElement, List<Type> insertTypes) where T : Insert.InsertItemBase
		{
			List<T> results = new List<T>();
			// Elements with no children yield an empty list. OfType skips text and comment nodes.
			// Each factory result is cast to T, so any other type throws InvalidCastException.
			if (insertElement.HasChildNodes)
			{
				foreach (XmlElement child in insertElement.ChildNodes.OfType<XmlElement>())
					results.Add((T)this.CreateInsertItem(context, child, insertTypes));
			}
			return results;
		}
		
		public abstract Insert.InsertItemBase CreateInsertItemFromNode(EditionContext context, ObjectNode data);

		/// <summary>
		/// récupère une collection d'éléments en création
		/// </summary>
		public IEnumerable<T> CreateInsertItemsFromNode<T>(EditionContext context, ArrayNode arrayNode) where T : Insert.InsertItemBase
		{
			List<T> results = new List<T>();
			// A null array gives an empty list, and entries that are not ObjectNode are skipped.
			if (arrayNode != null)
			{
				foreach (var child in arrayNode.OfType<ObjectNode>())
					results.Add((T)this.CreateInsertItemFromNode(context, child));
			}
			return results;
		}

		public abstract Nomenclature.NomenclatureItemBase CreateNomenclatureItem(EditionContext context,
			Entities.Nomenclature nomenclature, NomenclatureItem nomenclatureItem);

		public abstract Nomenclature.NomenclatureItemBase CreateNomenclatureItem(EditionContext context,
			Entities.Nomenclature nomenclature, Entities.NomenclatureHierarchie hierarchie);

		public abstract Nomenclature.NomenclatureItemBase CreateNomenclatureItemFromNode(EditionContext context,
			Entities.Nomenclature nomenclature, ObjectNode nomenclatureItem);

		public abstract DateTime BuildDate
		{
			get;
		}

		public IModuleHost Host
		{
			get
			{
				return m_host;
			}
		}

		public IEnumerable<IForm> Forms
		{
			get
			{
				// Lists forms first and then letters, copied into an array.
				return m_module.AllForms.AsEnumerable<IForm>().Concat(m_module.AllLetters).ToArray();
			}
		}

		public IEnumerable<INomenclature> Nomenclatures
		{
			get
			{
				return m_module.AllNomenclatures.ToArray();
			}
		}

		public IEnumerable<IPage> Pages
		{
			get
			{
				return m_module.AllPages.ToArray();
			}
		}

		public IEnumerable<IResource> Resources
		{
			get
			{
				// The order is script, main CSS, touch CSS, image sheet, then every module image.
				// Before Startup, the CSS entries still hold the raw embedded content.
				List<IResource> resources = new List<IResource>();
				resources.Add(m_mainJs);
				resources.Add(m_mainCss);
				resources.Add(m_mainTouchCss);
				resources.Add(m_images);

				foreach (Entities.Image image in m_module.AllImages)
				{
					resources.Add(image);
				}

				return resources.ToArray();
			}
		}

		public IEnumerable<IModuleParameter> Parameters
		{
			get
			{
				return m_module.Parameters.ToArray();
			}
		}

		public void Startup(IModuleHost host)
		{
			m_host = host;

			// On génère les CSS avec les bonnes URLs
			String mainCss = Encoding.UTF8.GetString(m_mainCss.Content);
			// Each "#IMAGE_URL#" becomes the host URL of m_images. Because the field is then
			// replaced, a second Startup finds no placeholder and leaves the text unchanged.
			mainCss = mainCss.Replace("#IMAGE_URL#", host.GetResourceUrl(m_images));
			// The rebuilt resource wraps the new bytes and passes true, where the constructor
			// passed false.
			m_mainCss = new Resource(m_mainCss.Name, m_mainCss.ContentType, Encoding.UTF8.GetBytes(mainCss), true);
			String mainTouchCss = Encoding.UTF8.GetString(m_mainTouchCss.Content);
			mainTouchCss = mainTouchCss.Replace("#IMAGE_URL#", host.GetResourceUrl(m_images));
			m_mainTouchCss = new Resource(m_mainTouchCss.Name, m_mainTouchCss.ContentType, Encoding.UTF8.GetBytes(mainTouchCss), true);
		}

		public void Shutdown()
		{
			// Only the host is dropped; the stylesheets keep the URLs resolved by Startup.
			m_host = null;
		}

		public void ClearUnusedEntities()
		{
			// The visitor first strips descriptive data from the tree, and then each
			// nomenclature's items are cleared.
			ModuleUnusedEntitiesClearVisitor.ClearUnsusedEntitiesOf(Module);

			foreach (Entities.Nomenclature nomenclature in this.m_module.AllNomenclatures)
			{
				nomenclature.ClearItems();
			}
		}

		public override Object InitializeLifetimeService()
		{
			// A null lease means the remoting proxy never expires.
			return null;
		}


		public IModuleNode Parent
		{
			get
			{
				// The module is the root node, so it has no parent.
				return null;
			}
		}
	}
}
