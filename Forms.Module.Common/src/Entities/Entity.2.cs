/*
 * Defines the XML-loaded entities for typed field values, the module root, module parameters,
 * nomenclature items, pages and the abstract layout element, plus alignment constants. Each
 * class's ReadData fills its own fields from an XmlElement, using the shared Guid-to-Entity
 * dictionary, and then calls base.ReadData. SetParent then passes the parent link down to the
 * children each entity owns. The Accept overloads dispatch visitors and switches to the concrete
 * type. Module flattens the items of nested folders into lists when prepared, and NomenclatureItem
 * turns itself and its subtree into Contracts objects carrying an XML string of its field values.
 */
using Forms.Module.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Field value that holds a nullable decimal, for example a real-number column of a
    /// nomenclature model. NomenclatureItem.GetContractsNomenclatureItem calls WriteXmlValue on
    /// each value whose Field matches a model field.
    /// </summary>
    public sealed class RealModelFieldValue : ModelFieldValue
    {
        public override void WriteXmlValue(XmlWriter writer)
        {
            // The element name comes from the inherited Field, which is not assigned in this
            // class; if it is null when this runs, reading FilteredName throws
            // NullReferenceException.
            Convention.WriteNullableDecimal(writer, Field.FilteredName, Value);
        }
        internal RealModelFieldValue(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        /// <summary>
        /// Forwards to the base only, because a scalar value owns no child entities to re-parent.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            // A missing "Value" falls back to the passed default, null, so an absent value and an
            // explicit empty one both load as null. Every class here reads its own fields first
            // and calls base.ReadData last.
            m_Value = ReadNullableDecimal(this, entities, element, "Value", default(decimal?));
            base.ReadData(entities, element);
        }

        private decimal? m_Value;

        public decimal? Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        /// <summary>
        /// The visitor and switch pairs let callers branch on the concrete type without casts.
        /// Passing "this" picks the RealModelFieldValue overload at compile time.
        /// </summary>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// Second dispatch family, limited to field values: an IModelFieldValueVisitor or switch
        /// only has to handle the ModelFieldValue kinds, not every entity type.
        /// </summary>
        public override void Accept(IModelFieldValueVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IModelFieldValueSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Nullable DateTime counterpart of RealModelFieldValue: same read, write and dispatch pattern,
    /// with Convention.WriteNullableDateTime doing the formatting.
    /// </summary>
    public sealed class DateModelFieldValue : ModelFieldValue
    {
        public override void WriteXmlValue(XmlWriter writer)
        {
            Convention.WriteNullableDateTime(writer, Field.FilteredName, Value);
        }
        internal DateModelFieldValue(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            // Absent "Value" loads as null rather than DateTime.MinValue, because the fallback
            // passed is default(DateTime?).
            m_Value = ReadNullableDate(this, entities, element, "Value", default(DateTime?));
            base.ReadData(entities, element);
        }

        private DateTime? m_Value;

        public DateTime? Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IModelFieldValueVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IModelFieldValueSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Nullable TimeSpan counterpart, written by Convention.WriteNullableTimeSpan under the field's
    /// FilteredName.
    /// </summary>
    public sealed class DurationModelFieldValue : ModelFieldValue
    {
        public override void WriteXmlValue(XmlWriter writer)
        {
            Convention.WriteNullableTimeSpan(writer, Field.FilteredName, Value);
        }
        internal DurationModelFieldValue(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            // The fallback is default(TimeSpan?), null, so a missing duration stays
            // distinguishable from TimeSpan.Zero.
            m_Value = ReadNullableDuration(this, entities, element, "Value", default(TimeSpan?));
            base.ReadData(entities, element);
        }

        private TimeSpan? m_Value;

        public TimeSpan? Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IModelFieldValueVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IModelFieldValueSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Boolean field value. Unlike the other scalar kinds it is not nullable, so there is no
    /// "unset" state.
    /// </summary>
    public sealed class BooleanModelFieldValue : ModelFieldValue
    {
        public override void WriteXmlValue(XmlWriter writer)
        {
            Convention.WriteBoolean(writer, Field.FilteredName, Value);
        }
        internal BooleanModelFieldValue(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            // A missing "Value" reads as false, so after loading, "absent" and "explicitly false"
            // cannot be told apart.
            m_Value = ReadBool(this, entities, element, "Value", false);
            base.ReadData(entities, element);
        }

        private bool m_Value;

        public bool Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IModelFieldValueVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IModelFieldValueSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Field value that refers to another NomenclatureItem entity instead of holding a scalar.
    /// Writing it is delegated to Model.XmlUtils.WriteNomenclatureItem.
    /// </summary>
    public sealed class NomenclatureModelFieldValue : ModelFieldValue
    {
        public override void WriteXmlValue(XmlWriter writer)
        {
            Forms.Module.Common.Model.XmlUtils.WriteNomenclatureItem(writer, Field.FilteredName, Value);
        }
        internal NomenclatureModelFieldValue(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            // ReadEntity gets the shared entities dictionary so the stored reference can be
            // matched against loaded entities. The fallback is null, so Value may be null after
            // loading.
            m_Value = ReadEntity<NomenclatureItem>(this, entities, element, "Value", default(NomenclatureItem));
            base.ReadData(entities, element);
        }

        private NomenclatureItem m_Value;

        public NomenclatureItem Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
            }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IModelFieldValueVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IModelFieldValueSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Root entity of a loaded module. It holds descriptive strings, references, external files and
    /// parameters, and through ModuleItemContainer its pages, forms, letters, nomenclatures, images
    /// and folders.
    /// </summary>
    public sealed class Module : ModuleItemContainer
    {
        internal Module(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        /// <summary>
        /// Re-parents only the three arrays declared in this class; the inherited collections are
        /// handled by base.SetParent. foreach over a null array throws, but ReadData defaults each
        /// array to an empty one, so only a setter that assigned null can cause that.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            foreach (ModuleReference child in m_ModuleReferences) child.SetParent(this);
            foreach (ExternalFile child in m_ExternalFiles) child.SetParent(this);
            foreach (ModuleParameter child in m_Parameters) child.SetParent(this);
        }

        /// <summary>
        /// Every string defaults to string.Empty and every array to a zero-length array, so after
        /// loading none of these members is null.
        /// </summary>
        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            m_Name = ReadString(this, entities, element, "Name", string.Empty);
            m_Label = ReadString(this, entities, element, "Label", string.Empty);
            m_Description = ReadString(this, entities, element, "Description", string.Empty);
            m_Version = ReadString(this, entities, element, "Version", string.Empty);
            m_ModuleReferences = ReadEntities<ModuleReference>(this, entities, element, "ModuleReferences", new ModuleReference[0]);
            m_ExternalFiles = ReadEntities<ExternalFile>(this, entities, element, "ExternalFiles", new ExternalFile[0]);
            m_Parameters = ReadEntities<ModuleParameter>(this, entities, element, "Parameters", new ModuleParameter[0]);
            m_Annotation = ReadString(this, entities, element, "Annotation", string.Empty);
            base.ReadData(entities, element);
        }

        private string m_Name;

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        private string m_Label;

        public string Label
        {
            get
            {
                return m_Label;
            }
            set
            {
                m_Label = value;
            }
        }

        private string m_Description;

        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }

        private string m_Version;

        public string Version
        {
            get
            {
                return m_Version;
            }
            set
            {
                m_Version = value;
            }
        }

        /// <summary>
        /// Array properties are stored and returned as the same array instance, so a caller who
        /// edits elements edits the module's data; after replacing an array, SetParent must run
        /// again to link the new children.
        /// </summary>
        private ModuleReference[] m_ModuleReferences;

        public ModuleReference[] ModuleReferences
        {
            get
            {
                return m_ModuleReferences;
            }
            set
            {
                m_ModuleReferences = value;
            }
        }

        private ExternalFile[] m_ExternalFiles;

        public ExternalFile[] ExternalFiles
        {
            get
            {
                return m_ExternalFiles;
            }
            set
            {
                m_ExternalFiles = value;
            }
        }

        private ModuleParameter[] m_Parameters;

        public ModuleParameter[] Parameters
        {
            get
            {
                return m_Parameters;
            }
            set
            {
                m_Parameters = value;
            }
        }

        private string m_Annotation;

        public string Annotation
        {
            get
            {
                return m_Annotation;
            }
            set
            {
                m_Annotation = value;
            }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// Flattened view of every page in the module and in all nested folders. Only
        /// PrepareContainer adds to it.
        /// </summary>
        private readonly List<Page> m_allPages = new List<Page>();
        /// <summary>
        /// Each of these getters calls the inherited Prepare before returning its list. The list is
        /// returned directly, so callers can change the module's cached contents.
        /// </summary>
        public List<Page> AllPages
        {
            get
            {
                Prepare();
                return m_allPages;
            }
        }

        /// <summary>
        /// Flattened forms, filled in the same pass and order as m_allPages.
        /// </summary>
        private readonly List<Form> m_allForms = new List<Form>();
        public List<Form> AllForms
        {
            get
            {
                Prepare();
                return m_allForms;
            }
        }

        /// <summary>
        /// Flattened letters, filled alongside the other lists.
        /// </summary>
        private readonly List<Letter> m_allLetters = new List<Letter>();
        public List<Letter> AllLetters
        {
            get
            {
                Prepare();
                return m_allLetters;
            }
        }

        /// <summary>
        /// Flattened nomenclatures across the root container and every nested folder.
        /// </summary>
        private readonly List<Nomenclature> m_allNomenclatures = new List<Nomenclature>();
        public List<Nomenclature> AllNomenclatures
        {
            get
            {
                Prepare();
                return m_allNomenclatures;
            }
        }

        /// <summary>
        /// Flattened images, the last of the five lists PrepareContainer appends to.
        /// </summary>
        private readonly List<Image> m_allImages = new List<Image>();
        public List<Image> AllImages
        {
            get
            {
                Prepare();
                return m_allImages;
            }
        }

        /// <summary>
        /// Starts the flattening at the module itself, which is the top-level container.
        /// </summary>
        protected override void InternalPrepare()
        {
            PrepareContainer(this);
        }

        /// <summary>
        /// Depth-first walk. A container's own items are appended before any folder's items, and
        /// folders are visited in array order. Example: the root has page P1 and folder F; F has
        /// page P2 and subfolder G with page P3; AllPages becomes [P1, P2, P3]. The method only
        /// appends and never clears, and it assumes each Folders array is non-null.
        /// </summary>
        private void PrepareContainer(ModuleItemContainer container)
        {
            m_allPages.AddRange(container.Pages);
            m_allForms.AddRange(container.Forms);
            m_allLetters.AddRange(container.Letters);
            m_allNomenclatures.AddRange(container.Nomenclatures);
            m_allImages.AddRange(container.Images);
            foreach (Folder folder in container.Folders)
            {
                PrepareContainer(folder);
            }
        }

        /// <summary>
        /// Auto-property that ReadData never fills, so it stays null until some caller sets it.
        /// </summary>
        public Forms.Module.Common.Module.ModuleDescriptorBase Descriptor
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Abstract base for module parameters; it contributes Name and Description, both defaulting to
    /// string.Empty. Subclasses add their own visitor and switch dispatch through the abstract
    /// Accept pair.
    /// </summary>
    public abstract class ModuleParameter : Entity, IModuleParameter
    {
        internal ModuleParameter(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            m_Name = ReadString(this, entities, element, "Name", string.Empty);
            m_Description = ReadString(this, entities, element, "Description", string.Empty);
            base.ReadData(entities, element);
        }

        private string m_Name;

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        private string m_Description;

        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }

        /// <summary>
        /// Separate dispatch family so code can branch over parameter kinds alone; each sealed
        /// subclass below implements it by passing itself.
        /// </summary>
        public abstract void Accept(IModuleParameterVisitor visitor);
        public abstract T Accept<T>(IModuleParameterSwitch<T> s);
    }

    /// <summary>
    /// Parameter kind that adds no data of its own; its kind is carried only by its type, which the
    /// visitors and switches dispatch on.
    /// </summary>
    public sealed class FormSelectionModuleParameter : ModuleParameter, IFormSelectionModuleParameter
    {
        internal FormSelectionModuleParameter(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IModuleParameterVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IModuleParameterSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// File-kind parameter with no extra fields; ReadData and SetParent only defer to the base.
    /// </summary>
    public sealed class FileModuleParameter : ModuleParameter, IFileModuleParameter
    {
        internal FileModuleParameter(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IModuleParameterVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IModuleParameterSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Text-kind parameter. Page.PrintingHeader refers to an instance of this type.
    /// </summary>
    public sealed class TextModuleParameter : ModuleParameter, ITextModuleParameter
    {
        internal TextModuleParameter(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IModuleParameterVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IModuleParameterSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// One node of a nomenclature tree. It holds a translated title, typed field values, child
    /// items and access modes, and can be turned into a Forms.Module.Contracts.NomenclatureItem
    /// together with its subtree.
    /// </summary>
    public sealed class NomenclatureItem : Entity
    {
        /// <summary>
        /// Builds a new Contracts object on each call. ordreAffichage is the position the caller
        /// gives; children get 0, 1, 2… in array order. itemParent supplies
        /// PereNomenclatureElementId. fillHierarchy null or true also converts child items; false
        /// leaves Items unset.
        /// </summary>
        public Forms.Module.Contracts.NomenclatureItem GetContractsNomenclatureItem(Nomenclature nomenclature, short ordreAffichage, Forms.Module.Contracts.NomenclatureItem itemParent = null, bool? fillHierarchy = null)
        {
            // Runs the inherited preparation step on this item before its data is read.
            Prepare();
            var result = new Forms.Module.Contracts.NomenclatureItem
            {
                Id = Id,
                Title = Title != null ? Title.French : null,
                IsSelectable = IsSelectable,
                Actif = IsActive,
                OrdreAffichage = ordreAffichage,
                NomenclatureId = nomenclature.Id,
            };

            if (itemParent != null)
            {
                result.PereNomenclatureElementId = itemParent.Id;
            }

            // The access mode is mapped case by case, by name, between the two enum types. An
            // unmatched value skips every case and leaves result.IsVisible at the Contracts
            // object's initial value.
            switch (IsVisible)
            {
                case NomenclatureAccessMode.Admin:
                    result.IsVisible = Forms.Module.Contracts.NomenclatureAccessMode.Admin;
                    break;
                case NomenclatureAccessMode.Everyone:
                    result.IsVisible = Forms.Module.Contracts.NomenclatureAccessMode.Everyone;
                    break;
                case NomenclatureAccessMode.None:
                    result.IsVisible = Forms.Module.Contracts.NomenclatureAccessMode.None;
                    break;
            }

            // Same by-name mapping for IsEnabled, with the same fallthrough for an unmatched
            // value.
            switch (IsEnabled)
            {
                case NomenclatureAccessMode.Admin:
                    result.IsEnabled = Forms.Module.Contracts.NomenclatureAccessMode.Admin;
                    break;
                case NomenclatureAccessMode.Everyone:
                    result.IsEnabled = Forms.Module.Contracts.NomenclatureAccessMode.Everyone;
                    break;
                case NomenclatureAccessMode.None:
                    result.IsEnabled = Forms.Module.Contracts.NomenclatureAccessMode.None;
                    break;
            }

            // ContentAsXml is built only when the model has at least one field; otherwise it keeps
            // the initial value of the Contracts object.
            if (nomenclature.Model.AllFields.Count > 0)
            {
                var sb = new System.Text.StringBuilder();
                // The writer targets a StringBuilder, so the output is a .NET string and the
                // Encoding setting does not change its characters. OmitXmlDeclaration keeps
                // WriteStartDocument from emitting a declaration.
                using (XmlWriter writer = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true, Encoding = System.Text.Encoding.UTF8 }))
                {
                    writer.WriteStartDocument();
                    // The root element is named after the model, so Model.Name has to be a valid
                    // XML name or the writer throws.
                    writer.WriteStartElement(nomenclature.Model.Name);
                    // Fields are written in model order, not in the order of Values. The first
                    // value whose Field is == to the model field is used, and fields without a
                    // value are skipped. Example: model "Country" with fields Code and Population
                    // and a value only for Code gives a Country element holding just what Code's
                    // WriteXmlValue writes.
                    foreach (var field in nomenclature.Model.AllFields)
                    {
                        var value = Values.Where(v => v.Field == field).FirstOrDefault();
                        if (value != null)
                        {
                            value.WriteXmlValue(writer);
                        }
                    }
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                // Read only after the using block has disposed the writer, which flushes any
                // buffered output into sb; reading inside the block could yield a truncated
                // string.
                result.ContentAsXml = sb.ToString();
            }

            // Only the top call can turn hierarchy off. Recursive calls pass no fillHierarchy,
            // which is null, so once enabled the whole subtree below is converted.
            if (fillHierarchy == null || fillHierarchy.Value)
            {
                var items = new List<Forms.Module.Contracts.NomenclatureItem>();
                // The order counter is a short; past 32767 children it would wrap to negative
                // values in an unchecked context.
                short i = 0;
                foreach (var item in Items)
                {
                    // Passes the new result as the parent, so each child's
                    // PereNomenclatureElementId is this item's Id. The nomenclature is passed on
                    // unchanged, so the whole tree uses the same model for ContentAsXml.
                    items.Add(item.GetContractsNomenclatureItem(nomenclature, i++, result));
                }
                result.Items = items.ToArray();
            }

            return result;
        }

        internal NomenclatureItem(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        /// <summary>
        /// Title is null-checked because ReadData defaults it to null. Values and Items default to
        /// empty arrays, so they are iterated without a check.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_Title != null) m_Title.SetParent(this);
            foreach (ModelFieldValue child in m_Values) child.SetParent(this);
            foreach (NomenclatureItem child in m_Items) child.SetParent(this);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            // Title is an entity reference with a null default. Description and Annotation are
            // plain strings defaulting to empty.
            m_Title = ReadEntity<TranslatedString>(this, entities, element, "Title", default(TranslatedString));
            m_Description = ReadString(this, entities, element, "Description", string.Empty);
            m_Values = ReadEntities<ModelFieldValue>(this, entities, element, "Values", new ModelFieldValue[0]);
            m_Items = ReadEntities<NomenclatureItem>(this, entities, element, "Items", new NomenclatureItem[0]);
            // Missing visibility and enablement both default to None, while IsSelectable and
            // IsActive default to true, so an item with no flags in the XML is selectable and
            // active but not visible or enabled.
            m_IsVisible = ReadEnum<NomenclatureAccessMode>(this, entities, element, "IsVisible", Entities.NomenclatureAccessMode.None);
            m_IsEnabled = ReadEnum<NomenclatureAccessMode>(this, entities, element, "IsEnabled", Entities.NomenclatureAccessMode.None);
            m_IsSelectable = ReadBool(this, entities, element, "IsSelectable", true);
            m_IsActive = ReadBool(this, entities, element, "IsActive", true);
            m_Annotation = ReadString(this, entities, element, "Annotation", string.Empty);
            base.ReadData(entities, element);
        }

        private TranslatedString m_Title;

        public TranslatedString Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }

        private string m_Description;

        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }

        /// <summary>
        /// Values holds at most one useful value per field for export: GetContractsNomenclatureItem
        /// takes only the first match per field.
        /// </summary>
        private ModelFieldValue[] m_Values;

        public ModelFieldValue[] Values
        {
            get
            {
                return m_Values;
            }
            set
            {
                m_Values = value;
            }
        }

        /// <summary>
        /// Child items, converted recursively in array order, and the array position becomes
        /// OrdreAffichage.
        /// </summary>
        private NomenclatureItem[] m_Items;

        public NomenclatureItem[] Items
        {
            get
            {
                return m_Items;
            }
            set
            {
                m_Items = value;
            }
        }

        private NomenclatureAccessMode m_IsVisible;

        public NomenclatureAccessMode IsVisible
        {
            get
            {
                return m_IsVisible;
            }
            set
            {
                m_IsVisible = value;
            }
        }

        private NomenclatureAccessMode m_IsEnabled;

        public NomenclatureAccessMode IsEnabled
        {
            get
            {
                return m_IsEnabled;
            }
            set
            {
                m_IsEnabled = value;
            }
        }

        private bool m_IsSelectable;

        public bool IsSelectable
        {
            get
            {
                return m_IsSelectable;
            }
            set
            {
                m_IsSelectable = value;
            }
        }

        private bool m_IsActive;

        public bool IsActive
        {
            get
            {
                return m_IsActive;
            }
            set
            {
                m_IsActive = value;
            }
        }

        private string m_Annotation;

        public string Annotation
        {
            get
            {
                return m_Annotation;
            }
            set
            {
                m_Annotation = value;
            }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Page document with a label, description, page type, optional printing header and an ignore
    /// flag. It exposes Contracts views through the explicit IPage and IIgnorableEntity members.
    /// </summary>
    public sealed class Page : Document, IPage, IIgnorableEntity
    {
        internal Page(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            m_Label = ReadString(this, entities, element, "Label", string.Empty);
            m_Description = ReadString(this, entities, element, "Description", string.Empty);
            // A missing Type defaults to Synthesis, and a missing PrintingHeader reference leaves
            // it null.
            m_Type = ReadEnum<PageType>(this, entities, element, "Type", Entities.PageType.Synthesis);
            m_PrintingHeader = ReadEntity<TextModuleParameter>(this, entities, element, "PrintingHeader", default(TextModuleParameter));
            m_IsIgnored = ReadBool(this, entities, element, "IsIgnored", false);
            base.ReadData(entities, element);
        }

        private string m_Label;

        public string Label
        {
            get
            {
                return m_Label;
            }
            set
            {
                m_Label = value;
            }
        }

        private string m_Description;

        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }

        private PageType m_Type;

        public PageType Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }

        private TextModuleParameter m_PrintingHeader;

        public TextModuleParameter PrintingHeader
        {
            get
            {
                return m_PrintingHeader;
            }
            set
            {
                m_PrintingHeader = value;
            }
        }

        /// <summary>
        /// Explicit implementation that returns the inherited Model through the IPage contract.
        /// </summary>
        IModel IPage.Model
        {
            get
            {
                return this.Model;
            }
        }

        /// <summary>
        /// ToArray copies the views into a new array, so IPage callers get a snapshot that does not
        /// change when the page's own view collection does.
        /// </summary>
        IEnumerable<IView> IPage.Views
        {
            get
            {
                return this.Views.ToArray();
            }
        }

        /// <summary>
        /// Maps the entity enum to the Contracts enum by name. Any value other than the three
        /// listed throws, so a new PageType member needs a case here.
        /// </summary>
        Forms.Module.Contracts.PageType IPage.Type
        {
            get
            {
                switch (this.Type)
                {
                    case Entities.PageType.Synthesis:
                        return Forms.Module.Contracts.PageType.Synthesis;
                    case Entities.PageType.Worklist:
                        return Forms.Module.Contracts.PageType.Worklist;
                    case Entities.PageType.Default:
                        return Forms.Module.Contracts.PageType.Default;
                    default:
                        throw new Exception("Unexpected page type");
                }
            }
        }

        private bool m_IsIgnored;

        public bool IsIgnored
        {
            get
            {
                return m_IsIgnored;
            }
            set
            {
                m_IsIgnored = value;
            }
        }

        /// <summary>
        /// Read-only view of IsIgnored for code that handles ignorable entities generically.
        /// </summary>
        bool IIgnorableEntity.IsIgnored
        {
            get
            {
                return this.IsIgnored;
            }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Abstract base for layout elements. It fixes the contract for HTML generation, sizing and
    /// alignment, and gives optional PDF generation and context registration that do nothing by
    /// default. The height constants give fixed heights for standard controls.
    /// </summary>
    public abstract class Element : Entity
    {
        public const int BUTTON_HEIGHT = 22;
        public const int DATEPICKER_HEIGHT = 21;
        public const int MONTHPICKER_HEIGHT = 21;
        public const int TIMEPICKER_HEIGHT = 21;
        public const int CHECKBOX_HEIGHT = 16;
        public const int DROPDOWNLIST_HEIGHT = 21;
        public const int LABEL_HEIGHT = 13;
        public const int MEMO_HEIGHT = 16;
        public const int TOOLTIP_HEIGHT = 16;
        public const int TEXTBOX_HEIGHT = 21;
        public const int RADIO_HEIGHT = 16;

        internal Element(Dictionary<System.Guid, Entity> entities, System.Guid id) : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<System.Guid, Entity> entities, XmlElement element)
        {
            m_Annotation = ReadString(this, entities, element, "Annotation", string.Empty);
            base.ReadData(entities, element);
        }

        private string m_Annotation;

        public string Annotation
        {
            get
            {
                return m_Annotation;
            }
            set
            {
                m_Annotation = value;
            }
        }

        /// <summary>
        /// Empty by default; subclasses override it when they need to add to the registration
        /// context.
        /// </summary>
        public virtual void RegisterContext(RegistrationContext registrationContext) { }

        /// <summary>
        /// Writes the element's markup to writer. availableWidth bounds layout, and the flags
        /// select touch rendering, skipping the wrapping container and leaving out Angular output.
        /// </summary>
        public abstract void GenerateHtml(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer, bool ignoreAngular);

        /// <summary>
        /// Alignment is a fraction from 0.0 to 1.0 as in VAlign; the default 0.0 equals VAlign.up.
        /// </summary>
        public virtual double GetVerticalAlignment()
        {
            return 0.0;
        }

        public abstract double GetHorizontalAlignment();
        public abstract int GetWidth();
        public abstract int GetHeight();

        /// <summary>
        /// Returning null means the element adds nothing to PDF output, so callers have to handle
        /// null.
        /// </summary>
        public virtual Forms.Printing.Element GeneratePdf(EditionContext editionContext, PrintingContext printingContext, Forms.Module.Common.Model.ModelEditorBase model, int availableWidth)
        {
            return null;
        }

        public abstract void Accept(IElementVisitor visitor);
        public abstract T Accept<T>(IElementSwitch<T> s);
    }

    /// <summary>
    /// Named vertical alignment fractions: 0.0 up, 0.5 center, 1.0 bottom. epsilon, 0.001, is far
    /// below the 0.5 step between named positions, so it can serve as a tolerance when comparing
    /// computed doubles with these values.
    /// </summary>
    public static class VAlign
    {
        public static readonly double epsilon = 0.001;
        public static readonly double up = 0.0;
        public static readonly double bottom = 1.0;
        public static readonly double center = 0.5;
    }

    /// <summary>
    /// Horizontal counterpart of VAlign, with left 0.0, center 0.5 and right 1.0, the range
    /// GetHorizontalAlignment is expected to return.
    /// </summary>
    public static class HAlign
    {
        public static readonly double epsilon = 0.001;
        public static readonly double left = 0.0;
        public static readonly double right = 1.0;
        public static readonly double center = 0.5;
    }
}
