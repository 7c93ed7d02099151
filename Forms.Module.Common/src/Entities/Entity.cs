/*
 * Entity is the abstract base of an object graph that is read from XML. Every entity is stored in
 * a shared Guid-keyed dictionary when it is constructed, and it also gets a sequential integer
 * Lid. The static Read helpers find a child node by XPath name and parse its text, mostly with the
 * invariant culture. When the node is absent they return the caller's default. ReadEntity turns an
 * element into an entity: a "Ref" element yields the instance registered under that Guid, and an
 * "Id" element is an instance whose data is then filled in through ReadData. In both cases an
 * unknown Guid is first turned into an empty instance by CreateEntity, chosen by the element's
 * local name. Because that instance is registered before any data arrives, a reference met early
 * and a definition met later resolve to the same object. Parent links then support the ancestor
 * queries, and Prepare runs InternalPrepare once per instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Derives from MarshalByRefObject, so in .NET remoting an entity is used across application
    /// domain boundaries through a proxy, not copied; InitializeLifetimeService below gives such
    /// proxies an unlimited lease.
    /// </summary>
    public abstract class Entity : MarshalByRefObject
    {
        /// <summary>
        /// Double-dispatch entry point: each concrete subclass must implement it so that a visitor
        /// reaches the handler for that subclass's own type.
        /// </summary>
        public abstract void Accept(IEntityVisitor visitor);

        /// <summary>
        /// Value-returning form of Accept: the switch object computes a T from the concrete entity
        /// type, so callers can map entities to results without type tests.
        /// </summary>
        public abstract T Accept<T>(IEntitySwitch<T> zwitch);

        /// <summary>
        /// Counter shared by every Entity in the application domain. It starts at 0 and is only
        /// ever incremented in the constructor, never reset here, so Lids keep rising across
        /// successive loads. For example, if 5 entities were built earlier, the next one gets Lid 5
        /// and the counter becomes 6.
        /// </summary>
        private static int m_currentLid;

        /// <summary>
        /// Set by Prepare before InternalPrepare runs, so preparation happens at most once per
        /// instance.
        /// </summary>
        private bool m_prepared = false;

        /// <summary>
        /// Guid read from the XML "Ref" or "Id" attribute; it is also the key under which the
        /// constructor registers this instance.
        /// </summary>
        private readonly Guid m_id;

        /// <summary>
        /// Snapshot of m_currentLid taken at construction. It differs between instances as long as
        /// the counter has not wrapped past int.MaxValue.
        /// </summary>
        private readonly int m_lid;

        /// <summary>
        /// Every entity registers itself in the dictionary it is given. Dictionary.Add throws
        /// ArgumentException on a duplicate Guid, so two entities with the same id cannot share one
        /// dictionary; ReadEntity avoids this by calling TryGetValue before CreateEntity. The Lid
        /// is taken before Add, so a failed Add still uses up one Lid.
        /// </summary>
        public Entity(Dictionary<Guid, Entity> entities, Guid id)
        {
            m_id = id;
            m_lid = m_currentLid++;
            // Registration happens in the base constructor, before the derived constructor body
            // runs. The entity can therefore already be found by id while the subclass is still
            // initialising.
            entities.Add(m_id, this);
        }

        /// <summary>
        /// Hook that fills an entity from its defining XML element; the default reads nothing.
        /// ReadEntity calls it only for elements carrying an "Id" attribute, never for "Ref"
        /// elements. The dictionary is passed along so that nested ReadEntity calls can resolve or
        /// create referenced entities.
        /// </summary>
        internal virtual void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
        }

        public Guid Id
        {
            // Stable identity of the entity, taken from the XML and used as its dictionary key.
            get { return m_id; }
        }

        /// <summary>
        /// L'identifiant temporaire utilisé comme variable nommée dans le code cible généré à la volée.
        /// </summary>
        public int Lid
        {
            // Returns the value captured in the constructor; reading it never changes
            // m_currentLid.
            get { return m_lid; }
        }

        /// <summary>
        /// Upward link that all ancestor queries follow. Nothing in this class sets it except
        /// SetParent. The chain must end in null, with no cycle, or the recursive ancestor methods
        /// never stop.
        /// </summary>
        public Entity Parent { get; set; }

        /// <summary>
        /// Virtual, so a subclass can do extra work when it is attached to a parent; the base
        /// behaviour only stores the reference.
        /// </summary>
        internal virtual void SetParent(Entity parent)
        {
            Parent = parent;
        }

        /// <summary>
        /// Calling it again does nothing, so callers can invoke it freely, for example once per
        /// reference to a shared entity.
        /// </summary>
        public void Prepare()
        {
            if (!m_prepared)
            {
                // The flag is set before InternalPrepare runs. A re-entrant call reached through a
                // chain of entities preparing one another therefore returns at once instead of
                // recursing, and an exception thrown by InternalPrepare leaves the entity marked
                // as prepared.
                m_prepared = true;
                InternalPrepare();
            }
        }

        /// <summary>
        /// Override point for work that must run once, after loading; the default does nothing.
        /// </summary>
        protected virtual void InternalPrepare()
        {
        }

        /// <summary>
        /// Returning null gives an unlimited remoting lease, so a remotely referenced entity is not
        /// disconnected when a lease would otherwise expire.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Walks up from the argument's parent, one level per recursive call, and compares each
        /// ancestor with this instance. For a chain root → mid → leaf, root.IsAncestorOf(leaf)
        /// checks leaf.Parent (mid ≠ root), recurses on mid, then finds mid.Parent == root and
        /// returns true. An entity is not its own ancestor, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        public bool IsAncestorOf(Entity entity)
        {
            // Reaching the top of the chain without meeting this instance means it is not an
            // ancestor.
            if (entity.Parent == null)
            {
                return false;
            }

            if (entity.Parent == this)
            {
                return true;
            }

            return IsAncestorOf(entity.Parent);
        }

        /// <summary>
        /// Same test with the roles swapped, so the two methods always agree: a.IsDescendantOf(b)
        /// equals b.IsAncestorOf(a).
        /// </summary>
        public bool IsDescendantOf(Entity entity)
        {
            return entity.IsAncestorOf(this);
        }

        /// <summary>
        /// Returns the nearest strict ancestor that is a T or derives from T; the entity itself is
        /// never returned. The result is null when no ancestor matches or Parent is null.
        /// </summary>
        public T GetAncestor<T>() where T : Entity
        {
            Entity parent = Parent;

            if (parent == null)
            {
                return null;
            }

            if (parent is T)
            {
                return parent as T;
            }

            return parent.GetAncestor<T>();
        }

        /// <summary>
        /// Récupère l'ancêtre de type T le plus haut dans la hiérarchie.
        /// </summary>
        public T GetLastAncestor<T>() where T : Entity
        {
            // Starts at the parent, so, like GetAncestor, the entity itself is never considered.
            Entity parent = Parent;

            if (parent == null)
            {
                return null;
            }

            // A parent matches only if it is a T and has no T above it, which makes it the topmost
            // T. For root → mid → low → this, all of type T, the parent low fails because low has
            // mid above it; the search moves up to mid, which fails because root is above it; it
            // then reaches root, which has no T ancestor and is returned. Each step rescans the
            // chain above it, so the work grows with the square of the depth.
            if (parent is T && parent.GetAncestor<T>() == null)
            {
                return parent as T;
            }

            return parent.GetLastAncestor<T>();
        }

        /// <summary>
        /// Runtime-type form of GetAncestor&lt;T&gt;, for callers that only have a Type object. A
        /// null type throws.
        /// </summary>
        public Entity GetAncestor(Type type)
        {
            Entity parent = Parent;

            if (parent == null)
            {
                return null;
            }

            // IsAssignableFrom accepts the exact type, any base class and any implemented
            // interface, which matches what the generic version's 'is T' test accepts.
            if (type.IsAssignableFrom(parent.GetType()))
            {
                return parent;
            }

            return parent.GetAncestor(type);
        }

        /// <summary>
        /// Each scalar reader follows one pattern: find the node, parse its inner text, otherwise
        /// return defaultValue. The name is an XPath evaluated relative to element, normally a
        /// child element name. A match that is not an element, such as an attribute or text node,
        /// also yields the default.
        /// </summary>
        public static bool ReadBool(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, bool defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // bool.Parse accepts "True" or "False" in any case, with surrounding whitespace.
                // Any other text, including an empty element, throws FormatException instead of
                // falling back to the default.
                return bool.Parse(node.InnerText);
            }

            return defaultValue;
        }

        /// <summary>
        /// Same as the static form, with this entity as the parent.
        /// </summary>
        protected bool ReadBool(Dictionary<Guid, Entity> entities, XmlElement element, string name, bool defaultValue)
        {
            return ReadBool(this, entities, element, name, defaultValue);
        }

        public static byte[] ReadByteArray(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, byte[] defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // The text is Base64; an empty element yields an empty array, not the default.
                return Convert.FromBase64String(node.InnerText);
            }

            return defaultValue;
        }

        public static DateTime ReadDate(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, DateTime defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // Format "d" with the invariant culture is the short date pattern MM/dd/yyyy:
                // two-digit month first, then day, then a four-digit year, separated by slashes.
                // The result has no time part and an unspecified DateTimeKind. An empty or
                // differently shaped text throws FormatException.
                return DateTime.ParseExact(node.InnerText, "d", CultureInfo.InvariantCulture);
            }

            return defaultValue;
        }

        public static DateTime? ReadNullableDate(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, DateTime? defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // Nullable readers tell two cases apart: a missing element returns defaultValue,
                // while a present but empty element returns null. Non-empty text is parsed exactly
                // as in the non-nullable form.
                return string.IsNullOrEmpty(node.InnerText) ? null : (DateTime?)DateTime.ParseExact(node.InnerText, "d", CultureInfo.InvariantCulture);
            }

            return defaultValue;
        }

        public static decimal ReadDecimal(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, decimal defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // The invariant culture makes '.' the decimal point. A comma is accepted as a
                // group separator, so "1,5" yields 15 and not 1.5, and the exponent form "1e3" is
                // rejected under the default decimal style.
                return decimal.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }

            return defaultValue;
        }

        public static decimal? ReadNullableDecimal(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, decimal? defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // Empty text gives null; other text follows ReadDecimal's rules, including the
                // comma being read as a group separator.
                return string.IsNullOrEmpty(node.InnerText) ? null : (decimal?)decimal.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }

            return defaultValue;
        }

        public static double ReadDouble(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, double defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // Unlike the decimal reader, double parsing allows exponents, so "1e3" yields
                // 1000. As there, '.' is the decimal point, and out-of-range magnitudes do not
                // throw on current .NET.
                return double.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }

            return defaultValue;
        }

        public static double? ReadNullableDouble(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, double? defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // Empty text gives null; otherwise the text is parsed with the same invariant
                // rules as ReadDouble.
                return string.IsNullOrEmpty(node.InnerText) ? null : (double?)double.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }

            return defaultValue;
        }

        public static TimeSpan ReadDuration(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, TimeSpan defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // Format "c" is the invariant constant TimeSpan format [-][d.]hh:mm:ss[.fffffff].
                // For example, "1.02:30:00" is 1 day 2 hours 30 minutes (26.5 hours in total), and
                // "00:45:00" is 45 minutes.
                return TimeSpan.ParseExact(node.InnerText, "c", CultureInfo.InvariantCulture);
            }

            return defaultValue;
        }

        public static TimeSpan? ReadNullableDuration(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, TimeSpan? defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // Empty text gives null; other text must match the same "c" format as
                // ReadDuration.
                return string.IsNullOrEmpty(node.InnerText) ? null : (TimeSpan?)TimeSpan.ParseExact(node.InnerText, "c", CultureInfo.InvariantCulture);
            }

            return defaultValue;
        }

        public static int ReadInt(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, int defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // Integer-style parsing: a leading sign and surrounding whitespace are allowed,
                // but "12.0" or "1,000" throw FormatException. Values outside the int range, such
                // as "3000000000", throw OverflowException.
                return int.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }

            return defaultValue;
        }

        public static Color ReadColor(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, Color defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // The accepted text is whatever Color.Parse accepts. No culture is passed here,
                // unlike the numeric readers.
                return Color.Parse(node.InnerText);
            }

            return defaultValue;
        }

        public static Color? ReadNullableColor(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, Color? defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // Empty text gives null; otherwise the text goes to Color.Parse like the
                // non-nullable reader.
                return string.IsNullOrEmpty(node.InnerText) ? null : (Color?)Color.Parse(node.InnerText);
            }

            return defaultValue;
        }

        /// <summary>
        /// The default defaults to null, so callers can omit it; the empty-versus-missing rule is
        /// the same as for the other nullable readers.
        /// </summary>
        public static int? ReadNullableInt(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, int? defaultValue = null)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                return string.IsNullOrEmpty(node.InnerText) ? null : (int?)int.Parse(node.InnerText, CultureInfo.InvariantCulture);
            }

            return defaultValue;
        }

        public static string ReadString(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, string defaultValue)
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // Unlike the nullable readers, this does not map empty text to null. Whatever the
                // decoder returns is interned, so identical strings read from many entities share
                // one instance from the runtime's intern pool. Interned strings are kept for the
                // life of the process.
                return string.Intern(Utils.DecodeXmlString(node.InnerText));
            }

            return defaultValue;
        }

        public static T ReadEnum<T>(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, T defaultValue) where T : struct
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                // Enum.Parse is case-sensitive here. It accepts a member name, a comma-separated
                // list of names for flag combinations, or a numeric string; a number such as "3"
                // is converted even if no member has that value. Unknown names throw
                // ArgumentException.
                return (T)Enum.Parse(typeof(T), node.InnerText);
            }

            return defaultValue;
        }

        /// <summary>
        /// Same as the static form, with this entity as the parent.
        /// </summary>
        protected T ReadEnum<T>(Dictionary<Guid, Entity> entities, XmlElement element, string name, T defaultValue) where T : struct
        {
            return ReadEnum<T>(this, entities, element, name, defaultValue);
        }

        /// <summary>
        /// Resolves one entity element given directly, not by child name. The element's local name
        /// picks the concrete class only when the Guid is not yet in the dictionary. An existing
        /// entry is reused whatever the element name says. The final cast to T throws
        /// InvalidCastException if the resolved entity is not a T.
        /// </summary>
        public static T ReadEntity<T>(Dictionary<Guid, Entity> entities, XmlElement entity) where T : Entity
        {
            // GetAttribute returns an empty string when the attribute is absent, so the two
            // branches are "has a non-empty Ref" and "everything else".
            string reference = entity.GetAttribute("Ref");

            if (!string.IsNullOrEmpty(reference))
            {
                // Guid.Parse throws FormatException on malformed text, so every Ref must hold a
                // well-formed Guid.
                Guid id = Guid.Parse(reference);

                Entity item;

                // A reference to an id not yet seen creates an empty instance without reading any
                // data. When the defining element with the same Id appears later, the else branch
                // finds this instance and fills it, so all references share one object.
                if (!entities.TryGetValue(id, out item))
                {
                    item = CreateEntity(entity.LocalName, entities, id);
                }

                return (T)item;
            }
            else
            {
                // A definition without a usable Id attribute, whether missing, empty or malformed,
                // makes Guid.Parse throw FormatException.
                Guid id = Guid.Parse(entity.GetAttribute("Id"));

                Entity item;

                // The definition may arrive after references to it, in which case the instance
                // created for those references is reused here rather than a second one being
                // built. Building a second one would make Dictionary.Add throw.
                if (!entities.TryGetValue(id, out item))
                {
                    item = CreateEntity(entity.LocalName, entities, id);
                }

                // ReadData runs every time a defining element is processed. If the same Id is
                // defined twice, the second element's data is read into the same instance as well.
                item.ReadData(entities, entity);

                return (T)item;
            }
        }

        /// <summary>
        /// Reads an entity wrapped in a named child element. The wrapper's first child node must
        /// itself be the entity element: FirstChild does not skip whitespace or comment nodes, and
        /// a non-element first child becomes null, which makes the element-level ReadEntity fail. A
        /// missing wrapper returns defaultValue, which is null unless given.
        /// </summary>
        public static T ReadEntity<T>(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, T defaultValue = null) where T : Entity
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                XmlElement entity = node.FirstChild as XmlElement;
                return ReadEntity<T>(entities, entity);
            }

            return defaultValue;
        }

        /// <summary>
        /// Same as the static form, with this entity as the parent.
        /// </summary>
        protected T ReadEntity<T>(Dictionary<Guid, Entity> entities, XmlElement element, string name, T defaultValue) where T : Entity
        {
            return ReadEntity<T>(this, entities, element, name, defaultValue);
        }

        /// <summary>
        /// Reads every element child of the named wrapper, in document order, into an array.
        /// </summary>
        public static T[] ReadEntities<T>(Entity parent, Dictionary<Guid, Entity> entities, XmlElement element, string name, T[] defaultValue) where T : Entity
        {
            XmlElement node = element.SelectSingleNode(name) as XmlElement;

            if (node != null)
            {
                var list = new List<T>();

                // OfType<XmlElement> skips text, whitespace and comment nodes, so formatting
                // inside the list wrapper is harmless, unlike the single-entity form, which uses
                // FirstChild.
                foreach (XmlElement entity in node.ChildNodes.OfType<XmlElement>())
                {
                    list.Add(ReadEntity<T>(entities, entity));
                }

                // A wrapper that exists but has no element children yields an empty array, not
                // defaultValue; only a missing wrapper returns the default.
                return list.ToArray();
            }

            return defaultValue;
        }

        /// <summary>
        /// Factory mapping an XML element's local name to a new, empty instance. LocalName excludes
        /// any namespace prefix, and the match is exact and case-sensitive. The instance is
        /// registered in entities by the Entity constructor before this method returns. No data is
        /// read here; ReadEntity calls ReadData afterwards only for defining elements.
        /// </summary>
        private static Entity CreateEntity(string name, Dictionary<Guid, Entity> entities, Guid id)
        {
            switch (name)
            {
#region Entités core

                case "TranslatedString":
                    // The #region blocks and the comment lines between cases only group the names
                    // for reading. Each case compares the whole string, so their order does not
                    // change which class is created.
                    return new TranslatedString(entities, id);

                case "TranslatedRichText":
                    return new TranslatedRichText(entities, id);

#endregion

#region Entités rich text

                case "RichText":
                    // Each name here is spelled like the class it creates, so the element name
                    // used in the XML must match the class name exactly.
                    return new RichText(entities, id);

                case "RichTextRun":
                    return new RichTextRun(entities, id);

                case "RichTextLineBreak":
                    return new RichTextLineBreak(entities, id);

#endregion
#region Module

                case "Module":
                    // Every case passes the same dictionary and id through, which keeps the
                    // invariant that an id maps to exactly one instance per dictionary.
                    return new Module(entities, id);

                case "ModuleReference":
                    return new ModuleReference(entities, id);

                case "ExternalLibrary":
                    return new ExternalLibrary(entities, id);

                case "ExternalResource":
                    return new ExternalResource(entities, id);

                case "FormSelectionModuleParameter":
                    return new FormSelectionModuleParameter(entities, id);

                case "FileModuleParameter":
                    return new FileModuleParameter(entities, id);

                case "TextModuleParameter":
                    return new TextModuleParameter(entities, id);

#endregion
#region Arborescence

                case "Folder":
                    // Adding a new entity class means adding a case whose string equals the
                    // element name used in the XML; without it, loading any element of that name
                    // throws.
                    return new Folder(entities, id);

                case "Page":
                    return new Page(entities, id);

                case "Form":
                    return new Form(entities, id);

                case "Insert":
                    return new Insert(entities, id);

                case "InsertReference":
                    return new InsertReference(entities, id);

                case "Nomenclature":
                    return new Nomenclature(entities, id);

                case "NomenclatureItem":
                    return new NomenclatureItem(entities, id);

                case "Letter":
                    return new Letter(entities, id);

                case "Image":
                    return new Image(entities, id);

                case "ValidationRule":
                    return new ValidationRule(entities, id);

#endregion
#region Model

                case "Model":
                    // Names for concrete field or value types each get their own case; an abstract
                    // base name is never listed, so it cannot appear as an element name.
                    return new Model(entities, id);

                case "ModelReference":
                    return new ModelReference(entities, id);

                case "NomenclatureReference":
                    return new NomenclatureReference(entities, id);

                case "PatientContextValue":
                    return new PatientContextValue(entities, id);

                case "DiagnosticPatientActivity":
                    return new DiagnosticPatientActivity(entities, id);

                case "ProcedurePatientActivity":
                    return new ProcedurePatientActivity(entities, id);

                case "AllergieMedicamenteusePatientAntecedent":
                    return new AllergieMedicamenteusePatientAntecedent(entities, id);

                case "AllergieNonMedicamenteusePatientAntecedent":
                    return new AllergieNonMedicamenteusePatientAntecedent(entities, id);

                case "ChirurgicalPatientAntecedent":
                    return new ChirurgicalPatientAntecedent(entities, id);

                case "GynecoObstetriquePatientAntecedent":
                    return new GynecoObstetriquePatientAntecedent(entities, id);

                case "MedicalPatientAntecedent":
                    return new MedicalPatientAntecedent(entities, id);

                case "FamilialPatientAntecedent":
                    return new FamilialPatientAntecedent(entities, id);

                case "FacteurRisquePatientAntecedent":
                    return new FacteurRisquePatientAntecedent(entities, id);

                case "StringModelBookmark":
                    return new StringModelBookmark(entities, id);

                case "BooleanModelBookmark":
                    return new BooleanModelBookmark(entities, id);

                case "PracticianModelBookmark":
                    return new PracticianModelBookmark(entities, id);

                case "MultipleInsertModelBookmark":
                    return new MultipleInsertModelBookmark(entities, id);

                case "RichTextModelBookmark":
                    return new RichTextModelBookmark(entities, id);

                case "ImageModelBookmark":
                    return new ImageModelBookmark(entities, id);

                case "ModelFieldGroup":
                    return new ModelFieldGroup(entities, id);

                case "FunctionGroup":
                    return new FunctionGroup(entities, id);

                case "ModelFieldReference":
                    return new ModelFieldReference(entities, id);

                case "FileModelField":
                    return new FileModelField(entities, id);

                case "StringModelField":
                    return new StringModelField(entities, id);

                case "RichTextModelField":
                    return new RichTextModelField(entities, id);

                case "IntegerModelField":
                    return new IntegerModelField(entities, id);

                case "RealModelField":
                    return new RealModelField(entities, id);

                case "DateModelField":
                    return new DateModelField(entities, id);

                case "DurationModelField":
                    return new DurationModelField(entities, id);

                case "BooleanModelField":
                    return new BooleanModelField(entities, id);

                case "NomenclatureModelField":
                    return new NomenclatureModelField(entities, id);

                case "IntegerReferenceModelField":
                    return new IntegerReferenceModelField(entities, id);

                case "SingleInsertModelField":
                    return new SingleInsertModelField(entities, id);

                case "MultipleInsertModelField":
                    return new MultipleInsertModelField(entities, id);

                case "ComputedIntegerModelField":
                    return new ComputedIntegerModelField(entities, id);

                case "ComputedStringModelField":
                    return new ComputedStringModelField(entities, id);

                case "ComputedRealModelField":
                    return new ComputedRealModelField(entities, id);

                case "ComputedDateModelField":
                    return new ComputedDateModelField(entities, id);

                case "ComputedDurationModelField":
                    return new ComputedDurationModelField(entities, id);

                case "ComputedBooleanModelField":
                    return new ComputedBooleanModelField(entities, id);

#endregion
#region Functions

                case "Event":
                    // A Ref to an unknown id also goes through this switch, so even a reference
                    // element must carry the concrete type's name and not a generic name.
                    return new Event(entities, id);

                case "LocalFunction":
                    return new LocalFunction(entities, id);

                case "FormActionFunction":
                    return new FormActionFunction(entities, id);

                case "OnFormActionExecutedFunction":
                    return new OnFormActionExecutedFunction(entities, id);

                case "RemoteFunction":
                    return new RemoteFunction(entities, id);

                case "EventHandlerFunction":
                    return new EventHandlerFunction(entities, id);

                case "PostMessageHandlerFunction":
                    return new PostMessageHandlerFunction(entities, id);

                case "IntParameter":
                    return new IntParameter(entities, id);

                case "StringParameter":
                    return new StringParameter(entities, id);

                case "BooleanParameter":
                    return new BooleanParameter(entities, id);

                case "NomenclatureParameter":
                    return new NomenclatureParameter(entities, id);

                case "RealParameter":
                    return new RealParameter(entities, id);

                case "DateParameter":
                    return new DateParameter(entities, id);

                case "DurationParameter":
                    return new DurationParameter(entities, id);

                case "FunctionCall":
                    return new FunctionCall(entities, id);

                case "FunctionCallParameter":
                    return new FunctionCallParameter(entities, id);

                case "KeyEventFunctionCall":
                    return new KeyEventFunctionCall(entities, id);

                case "IntVariable":
                    return new IntVariable(entities, id);

                case "StringVariable":
                    return new StringVariable(entities, id);

                case "BooleanVariable":
                    return new BooleanVariable(entities, id);

                case "RealVariable":
                    return new RealVariable(entities, id);

                case "DateVariable":
                    return new DateVariable(entities, id);

                case "DurationVariable":
                    return new DurationVariable(entities, id);

                case "StatementList":
                    return new StatementList(entities, id);

                case "RaiseEventStatement":
                    return new RaiseEventStatement(entities, id);

                case "RaisePostMessageStatement":
                    return new RaisePostMessageStatement(entities, id);

                case "PostMessageParameter":
                    return new PostMessageParameter(entities, id);

                case "DeleteInsertStatement":
                    return new DeleteInsertStatement(entities, id);

                case "SetModelFieldValueStatement":
                    return new SetModelFieldValueStatement(entities, id);

                case "SetFocusStatement":
                    return new SetFocusStatement(entities, id);

                case "SelectFirstNomenclatureItemStatement":
                    return new SelectFirstNomenclatureItemStatement(entities, id);

                case "OpenFileStatement":
                    return new OpenFileStatement(entities, id);

                case "FunctionCallStatement":
                    return new FunctionCallStatement(entities, id);

                case "JavascriptCallStatement":
                    return new JavascriptCallStatement(entities, id);

                case "InsertFunctionCallStatement":
                    return new InsertFunctionCallStatement(entities, id);

                case "OpenUrlStatement":
                    return new OpenUrlStatement(entities, id);

                case "OpenEasilyUrlStatement":
                    return new OpenEasilyUrlStatement(entities, id);

                case "OpenEasilyModuleStatement":
                    return new OpenEasilyModuleStatement(entities, id);

                case "OpenEasilyUrlParameter":
                    return new OpenEasilyUrlParameter(entities, id);

                case "SaveStatement":
                    return new SaveStatement(entities, id);

                case "ExecuteFormActionStatement":
                    return new ExecuteFormActionStatement(entities, id);

                case "CallKelimWebService":
                    return new CallKelimWebService(entities, id);

                case "CallSynapseWebService":
                    return new CallSynapseWebService(entities, id);

                case "GetSynapseWebService":
                    return new GetSynapseWebService(entities, id);

                case "CallFrancePCIWebService":
                    return new CallFrancePCIWebService(entities, id);

                case "OpenLetterStatement":
                    return new OpenLetterStatement(entities, id);

                case "OpenChildFicheStatement":
                    return new OpenChildFicheStatement(entities, id);

                case "OpenPageStatement":
                    return new OpenPageStatement(entities, id);

                case "OpenChildFicheByFormIdStatement":
                    return new OpenChildFicheByFormIdStatement(entities, id);

                case "CreateFicheInContainerStatement":
                    return new CreateFicheInContainerStatement(entities, id);

                case "DeleteFicheStatement":
                    return new DeleteFicheStatement(entities, id);

                case "OpenChildFicheByParameterStatement":
                    return new OpenChildFicheByParameterStatement(entities, id);

                case "OpenChildFicheByIdStatement":
                    return new OpenChildFicheByIdStatement(entities, id);

                case "OpenPdfFicheByIdStatement":
                    return new OpenPdfFicheByIdStatement(entities, id);

                case "CreateNomenclatureItemStatement":
                    return new CreateNomenclatureItemStatement(entities, id);

                case "EditNomenclatureItemStatement":
                    return new EditNomenclatureItemStatement(entities, id);

                case "ChildFicheParameter":
                    return new ChildFicheParameter(entities, id);

                case "SetFunctionVariableValueStatement":
                    return new SetFunctionVariableValueStatement(entities, id);

                case "ShowMessageStatement":
                    return new ShowMessageStatement(entities, id);

                case "ShowLoadingStatement":
                    return new ShowLoadingStatement(entities, id);

                case "DeleteLoadingStatement":
                    return new DeleteLoadingStatement(entities, id);

                case "ConfirmationPopupStatement":
                    return new ConfirmationPopupStatement(entities, id);

                case "AddInsertStatement":
                    return new AddInsertStatement(entities, id);

                case "EditInsertStatement":
                    return new EditInsertStatement(entities, id);

                case "SortInsertsStatement":
                    return new SortInsertsStatement(entities, id);

                case "InsertEditViews":
                    return new InsertEditViews(entities, id);

                case "ShowViewStatement":
                    return new ShowViewStatement(entities, id);

                case "CloseViewStatement":
                    return new CloseViewStatement(entities, id);

                case "UploadFileStatement":
                    return new UploadFileStatement(entities, id);

                case "DownloadFileStatement":
                    return new DownloadFileStatement(entities, id);

                case "DeleteFileStatement":
                    return new DeleteFileStatement(entities, id);

                case "UploadBelvotixChildFileStatement":
                    return new UploadBelvotixChildFileStatement(entities, id);

                case "DownloadBelvotixChildFileStatement":
                    return new DownloadBelvotixChildFileStatement(entities, id);

                case "DeleteBelvotixChildFileStatement":
                    return new DeleteBelvotixChildFileStatement(entities, id);

                case "PrintViewStatement":
                    return new PrintViewStatement(entities, id);

                case "PrintLetterOnServerStatement":
                    return new PrintLetterOnServerStatement(entities, id);

                case "PrintMultiplesModelsStatement":
                    return new PrintMultiplesModelsStatement(entities, id);

                case "InsertFieldValue":
                    return new InsertFieldValue(entities, id);

                case "ConditionalStatement":
                    return new ConditionalStatement(entities, id);

                case "SwitchStatement":
                    return new SwitchStatement(entities, id);

                case "WhileStatement":
                    return new WhileStatement(entities, id);

                case "CaseBlock":
                    return new CaseBlock(entities, id);

                case "IFrameStatement":
                    return new IFrameStatement(entities, id);

#endregion
#region Views

                case "View":
                    // Creation order does not matter for Lids beyond uniqueness: a class whose
                    // first occurrence in the XML is a reference still receives its Lid at that
                    // point, not when its definition is read.
                    return new View(entities, id);

                case "GridElement":
                    return new GridElement(entities, id);

                case "ScrollViewerElement":
                    return new ScrollViewerElement(entities, id);

                case "GroupElement":
                    return new GroupElement(entities, id);

                case "PanelElement":
                    return new PanelElement(entities, id);

                case "ImageElement":
                    return new ImageElement(entities, id);

                case "RowElement":
                    return new RowElement(entities, id);

                case "ColumnElement":
                    return new ColumnElement(entities, id);

                case "CellElement":
                    return new CellElement(entities, id);

                case "TabsElement":
                    return new TabsElement(entities, id);

                case "TabElement":
                    return new TabElement(entities, id);

                case "LabelElement":
                    return new LabelElement(entities, id);

                case "ExpressionLabelElement":
                    return new ExpressionLabelElement(entities, id);

                case "TooltipElement":
                    return new TooltipElement(entities, id);

                case "MemoElement":
                    return new MemoElement(entities, id);

                case "ButtonElement":
                    return new ButtonElement(entities, id);

                case "OpenChildFicheByViewElement":
                    return new OpenChildFicheByViewElement(entities, id);

                case "OpenChildFicheByParameterElement":
                    return new OpenChildFicheByParameterElement(entities, id);

                case "NomenclatureDropDownListHelpElement":
                    return new NomenclatureDropDownListHelpElement(entities, id);

                case "PhotoViewerElement":
                    return new PhotoViewerElement(entities, id);

                case "SingleLineTextBoxElement":
                    return new SingleLineTextBoxElement(entities, id);

                case "NomenclaturePopupElement":
                    return new NomenclaturePopupElement(entities, id);

                case "MultipleLineTextBoxElement":
                    return new MultipleLineTextBoxElement(entities, id);

                case "MultipleLineRichTextBoxElement":
                    return new MultipleLineRichTextBoxElement(entities, id);

                case "DatePickerElement":
                    return new DatePickerElement(entities, id);

                case "MonthPickerElement":
                    return new MonthPickerElement(entities, id);

                case "TimePickerElement":
                    return new TimePickerElement(entities, id);

                case "CheckboxElement":
                    return new CheckboxElement(entities, id);

                case "SliderElement":
                    return new SliderElement(entities, id);

                case "DropDownListInsertElement":
                    return new DropDownListInsertElement(entities, id);

                case "DropDownListAutocompleteElement":
                    return new DropDownListAutocompleteElement(entities, id);

                case "DropDownListElement":
                    return new DropDownListElement(entities, id);

                case "EditableDropDownListElement":
                    return new EditableDropDownListElement(entities, id);

                case "EditableDropDownListPracticianElement":
                    return new EditableDropDownListPracticianElement(entities, id);

                case "HierarchicalDropDownListElement":
                    return new HierarchicalDropDownListElement(entities, id);

                case "DropDownListPracticianElement":
                    return new DropDownListPracticianElement(entities, id);

                case "DropDownListInterventionTypeElement":
                    return new DropDownListInterventionTypeElement(entities, id);

                case "RadioGroupElement":
                    return new RadioGroupElement(entities, id);

                case "ViewContainerElement":
                    return new ViewContainerElement(entities, id);

                case "IFrameContainerElement":
                    return new IFrameContainerElement(entities, id);

                case "ChildFormContainerElement":
                    return new ChildFormContainerElement(entities, id);

                case "SingleInsertElement":
                    return new SingleInsertElement(entities, id);

                case "InsertViews":
                    return new InsertViews(entities, id);

                case "MultipleInsertStackElement":
                    return new MultipleInsertStackElement(entities, id);

                case "MultipleInsertTabsElement":
                    return new MultipleInsertTabsElement(entities, id);

                case "MultipleInsertTableElement":
                    return new MultipleInsertTableElement(entities, id);

                case "MultipleInsertTableHeaderElement":
                    return new MultipleInsertTableHeaderElement(entities, id);

                case "DataGridElement":
                    return new DataGridElement(entities, id);

                case "DataGridColumnElement":
                    return new DataGridColumnElement(entities, id);

                case "CategoryChartElement":
                    return new CategoryChartElement(entities, id);

                case "CategoryChartSeriesElement":
                    return new CategoryChartSeriesElement(entities, id);

                case "CategoryChartPlotBandElement":
                    return new CategoryChartPlotBandElement(entities, id);

                case "XYChartElement":
                    return new XYChartElement(entities, id);

                case "XYChartSeriesElement":
                    return new XYChartSeriesElement(entities, id);

                case "XYChartPlotBandElement":
                    return new XYChartPlotBandElement(entities, id);

                case "ErrorSummaryElement":
                    return new ErrorSummaryElement(entities, id);

                case "TimeLineElement":
                    return new TimeLineElement(entities, id);

                case "TimeLineField":
                    return new TimeLineField(entities, id);

                case "TableElement":
                    return new TableElement(entities, id);

                case "TableField":
                    return new TableField(entities, id);

#endregion
#region Expressions
                case "ModelValueSource":
                    // Expression names follow the same rule: the element's local name must equal
                    // the class name, whatever grouping the comments inside this region suggest.
                    return new ModelValueSource(entities, id);

                case "StringModelFieldValue":
                    return new StringModelFieldValue(entities, id);

                case "IntegerModelFieldValue":
                    return new IntegerModelFieldValue(entities, id);

                case "RealModelFieldValue":
                    return new RealModelFieldValue(entities, id);

                case "DateModelFieldValue":
                    return new DateModelFieldValue(entities, id);

                case "DurationModelFieldValue":
                    return new DurationModelFieldValue(entities, id);

                case "BooleanModelFieldValue":
                    return new BooleanModelFieldValue(entities, id);

                case "NomenclatureModelFieldValue":
                    return new NomenclatureModelFieldValue(entities, id);

                case "InPDFGenerationExpression":
                    return new InPDFGenerationExpression(entities, id);

                case "SessionIdExpression":
                    return new SessionIdExpression(entities, id);

                case "SiteCodeExpression":
                    return new SiteCodeExpression(entities, id);

                case "FicheIdExpression":
                    return new FicheIdExpression(entities, id);

                case "FicheIsNewExpression":
                    return new FicheIsNewExpression(entities, id);

                case "FicheIsChildExpression":
                    return new FicheIsChildExpression(entities, id);

                case "FicheParentIdExpression":
                    return new FicheParentIdExpression(entities, id);

                case "FicheDateCreationExpression":
                    return new FicheDateCreationExpression(entities, id);

                case "FicheDateModificationExpression":
                    return new FicheDateModificationExpression(entities, id);

                case "PatientIdExpression":
                    return new PatientIdExpression(entities, id);

                case "PatientFirstNameExpression":
                    return new PatientFirstNameExpression(entities, id);

                case "PatientLastNameExpression":
                    return new PatientLastNameExpression(entities, id);

                case "PatientBirthdateExpression":
                    return new PatientBirthdateExpression(entities, id);

                case "PatientSexeExpression":
                    return new PatientSexeExpression(entities, id);

                case "PatientSituationExpression":
                    return new PatientSituationExpression(entities, id);

                case "PatientIppExpression":
                    return new PatientIppExpression(entities, id);

                case "UserIdExpression":
                    return new UserIdExpression(entities, id);

                case "UserFirstNameExpression":
                    return new UserFirstNameExpression(entities, id);

                case "UserLastNameExpression":
                    return new UserLastNameExpression(entities, id);

                case "UserCompleteNameExpression":
                    return new UserCompleteNameExpression(entities, id);

                case "UserTitleExpression":
                    return new UserTitleExpression(entities, id);

                case "UserFavoriteExpression":
                    return new UserFavoriteExpression(entities, id);

                case "ResponsabilityCenterCodeExpression":
                    return new ResponsabilityCenterCodeExpression(entities, id);

                case "ResponsabilityCenterNameExpression":
                    return new ResponsabilityCenterNameExpression(entities, id);

                case "CurrentDateExpression":
                    return new CurrentDateExpression(entities, id);

                case "CurrentDateTimeExpression":
                    return new CurrentDateTimeExpression(entities, id);

                case "CurrentTimeExpression":
                    return new CurrentTimeExpression(entities, id);

                case "InsertIndexExpression":
                    return new InsertIndexExpression(entities, id);

                case "DialogModeExpression":
                    return new DialogModeExpression(entities, id);

                case "UploadedFileNameExpression":
                    return new UploadedFileNameExpression(entities, id);

                case "FormulaireSelectionParametrageIsVisibleExpression":
                    return new FormulaireSelectionParametrageIsVisibleExpression(entities, id);

                case "DocumentSelectionIdExpression":
                    return new DocumentSelectionIdExpression(entities, id);

                // Types scalaires

                case "ToTimeStringExpression":
                    return new ToTimeStringExpression(entities, id);

                case "ToYearsExpression":
                    return new ToYearsExpression(entities, id);

                case "ToMonthsExpression":
                    return new ToMonthsExpression(entities, id);

                case "ToDaysExpression":
                    return new ToDaysExpression(entities, id);

                case "ToHoursExpression":
                    return new ToHoursExpression(entities, id);

                case "ToMinutesExpression":
                    return new ToMinutesExpression(entities, id);

                case "ToSecondsExpression":
                    return new ToSecondsExpression(entities, id);

                case "ToHoursStringExpression":
                    return new ToHoursStringExpression(entities, id);

                case "ToMinutesStringExpression":
                    return new ToMinutesStringExpression(entities, id);

                case "ToTotalDaysExpression":
                    return new ToTotalDaysExpression(entities, id);

                case "ToTotalHoursExpression":
                    return new ToTotalHoursExpression(entities, id);

                case "ToTotalMinutesExpression":
                    return new ToTotalMinutesExpression(entities, id);

                case "ToTotalSecondsExpression":
                    return new ToTotalSecondsExpression(entities, id);

                case "DatePartExpression":
                    return new DatePartExpression(entities, id);

                case "HourPartExpression":
                    return new HourPartExpression(entities, id);

                // Opérateurs unaires

                case "NegationExpression":
                    return new NegationExpression(entities, id);

                case "LogarithmExpression":
                    return new LogarithmExpression(entities, id);

                case "ExponentialExpression":
                    return new ExponentialExpression(entities, id);

                case "InsertItemCounterExpression":
                    return new InsertItemCounterExpression(entities, id);

                case "GetLabelFromPracticianIdExpression":
                    return new GetLabelFromPracticianIdExpression(entities, id);

                // Opérateurs binaires

                case "AdditionExpression":
                    return new AdditionExpression(entities, id);

                case "SubstractionExpression":
                    return new SubstractionExpression(entities, id);

                case "MultiplicationExpression":
                    return new MultiplicationExpression(entities, id);

                case "DivisionExpression":
                    return new DivisionExpression(entities, id);

                case "PowExpression":
                    return new PowExpression(entities, id);

                case "ModuloExpression":
                    return new ModuloExpression(entities, id);

                case "MultipleInsertIndexerExpression":
                    return new MultipleInsertIndexerExpression(entities, id);

                // Opérateurs de comparaison

                case "EqualExpression":
                    return new EqualExpression(entities, id);

                case "NotEqualExpression":
                    return new NotEqualExpression(entities, id);

                case "GreaterThanExpression":
                    return new GreaterThanExpression(entities, id);

                case "LesserThanExpression":
                    return new LesserThanExpression(entities, id);

                case "GreaterThanOrEqualExpression":
                    return new GreaterThanOrEqualExpression(entities, id);

                case "LesserThanOrEqualExpression":
                    return new LesserThanOrEqualExpression(entities, id);

                // Fonctions

                case "TruncateExpression":
                    return new TruncateExpression(entities, id);

                case "RoundExpression":
                    return new RoundExpression(entities, id);

                case "DotExpression":
                    return new DotExpression(entities, id);

                // Opérateurs logiques

                case "LogicalNegationExpression":
                    return new LogicalNegationExpression(entities, id);

                case "LogicalAndExpression":
                    return new LogicalAndExpression(entities, id);

                case "LogicalOrExpression":
                    return new LogicalOrExpression(entities, id);

                // Opérateurs sur les chaînes de caractères

                case "ContainsExpression":
                    return new ContainsExpression(entities, id);

                case "ReplaceExpression":
                    return new ReplaceExpression(entities, id);

                case "SubstringExpression":
                    return new SubstringExpression(entities, id);

                case "LengthExpression":
                    return new LengthExpression(entities, id);

                case "ToUpperCaseExpression":
                    return new ToUpperCaseExpression(entities, id);

                case "ToLowerCaseExpression":
                    return new ToLowerCaseExpression(entities, id);

                // Ensemblistes numériques

                case "SumExpression":
                    return new SumExpression(entities, id);

                case "ProductExpression":
                    return new ProductExpression(entities, id);

                case "AverageExpression":
                    return new AverageExpression(entities, id);

                // Ensemblistes chaînes de caractères

                case "ConcatenationExpression":
                    return new ConcatenationExpression(entities, id);

                // Littéraux

                case "NullExpression":
                    return new NullExpression(entities, id);

                case "TrueExpression":
                    return new TrueExpression(entities, id);

                case "FalseExpression":
                    return new FalseExpression(entities, id);

                case "NewLineExpression":
                    return new NewLineExpression(entities, id);

                case "IntegerExpression":
                    return new IntegerExpression(entities, id);

                case "RealExpression":
                    return new RealExpression(entities, id);

                case "StringExpression":
                    return new StringExpression(entities, id);

                case "TranslatedStringExpression":
                    return new TranslatedStringExpression(entities, id);

                case "TranslatedRichTextExpression":
                    return new TranslatedRichTextExpression(entities, id);

                case "DateExpression":
                    return new DateExpression(entities, id);

                case "DurationExpression":
                    return new DurationExpression(entities, id);

                // Divers

                case "ConditionalExpression":
                    return new ConditionalExpression(entities, id);

                case "SwitchExpression":
                    return new SwitchExpression(entities, id);

                case "CaseBlockExpression":
                    return new CaseBlockExpression(entities, id);

                case "AgeExpression":
                    return new AgeExpression(entities, id);

                case "AddDaysExpression":
                    return new AddDaysExpression(entities, id);

                case "AddMonthsExpression":
                    return new AddMonthsExpression(entities, id);

                case "AddYearsExpression":
                    return new AddYearsExpression(entities, id);

                case "FormatDateTimeExpression":
                    return new FormatDateTimeExpression(entities, id);

                case "ModelFieldExpression":
                    return new ModelFieldExpression(entities, id);

                case "NomenclatureItemExpression":
                    return new NomenclatureItemExpression(entities, id);

                case "InsertExpression":
                    return new InsertExpression(entities, id);

                case "ParameterExpression":
                    return new ParameterExpression(entities, id);

                case "CurrentNomenclatureExpression":
                    return new CurrentNomenclatureExpression(entities, id);

                case "VariableExpression":
                    return new VariableExpression(entities, id);

                case "FieldIdentifier":
                    return new FieldIdentifier(entities, id);

                case "NomenclatureTitleIdentifier":
                    return new NomenclatureTitleIdentifier(entities, id);

                case "InsertTypeIdentifier":
                    return new InsertTypeIdentifier(entities, id);

                case "SumMultipleInsertOperationExpression":
                    return new SumMultipleInsertOperationExpression(entities, id);

#endregion
#region Error

                // Any unlisted or misspelled element name throws System.Exception with no message,
                // which stops the whole load when the caller does not catch it.
                default:
                    throw new Exception();

#endregion
            }
        }
    }
}
