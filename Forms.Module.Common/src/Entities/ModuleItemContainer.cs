/*
 * Abstract entity holding eight typed child arrays: folders, nomenclatures, inserts, forms,
 * letters, images, events and pages. ReadData fills each array from its named entry of the XML
 * element and then defers to Entity. SetParent first links the container to its own parent, then
 * makes it the parent of every child in each array. ReadData must run before SetParent, because
 * the arrays stay null until it does.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Represents a container of item
    /// </summary>
    public abstract class ModuleItemContainer : Entity
    {
        private Folder[] m_Folders;
        private Nomenclature[] m_Nomenclatures;
        private Insert[] m_Inserts;
        private Form[] m_Forms;
        private Letter[] m_Letters;
        private Image[] m_Images;
        private Event[] m_Events;
        private Page[] m_Pages;

        internal ModuleItemContainer(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// Every array must be non-null here, because a null assigned through a setter makes the
        /// matching loop throw a NullReferenceException.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            foreach (Folder folder in m_Folders)
                folder.SetParent(this);
            foreach (Nomenclature nomenclature in m_Nomenclatures)
                nomenclature.SetParent(this);
            foreach (Insert insert in m_Inserts)
                insert.SetParent(this);
            foreach (Form form in m_Forms)
                form.SetParent(this);
            foreach (Letter letter in m_Letters)
                letter.SetParent(this);
            foreach (Image image in m_Images)
                image.SetParent(this);
            foreach (Event evt in m_Events)
                evt.SetParent(this);
            foreach (Page page in m_Pages)
                page.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Each missing collection becomes a zero-length array rather than null, which lets
            // SetParent iterate all eight without null checks.
            m_Folders = Entity.ReadEntities<Folder>(this, entities, element, "Folders", new Folder[0]);
            m_Nomenclatures = Entity.ReadEntities<Nomenclature>(this, entities, element, "Nomenclatures", new Nomenclature[0]);
            m_Inserts = Entity.ReadEntities<Insert>(this, entities, element, "Inserts", new Insert[0]);
            m_Forms = Entity.ReadEntities<Form>(this, entities, element, "Forms", new Form[0]);
            m_Letters = Entity.ReadEntities<Letter>(this, entities, element, "Letters", new Letter[0]);
            m_Images = Entity.ReadEntities<Image>(this, entities, element, "Images", new Image[0]);
            m_Events = Entity.ReadEntities<Event>(this, entities, element, "Events", new Event[0]);
            m_Pages = Entity.ReadEntities<Page>(this, entities, element, "Pages", new Page[0]);
            base.ReadData(entities, element);
        }

        /// <summary>
        /// The setters replace the whole array without re-parenting it. The new elements get this
        /// container as parent only on the next SetParent call.
        /// </summary>
        public Folder[] Folders
        {
            get { return m_Folders; }
            set { m_Folders = value; }
        }

        public Nomenclature[] Nomenclatures
        {
            get { return m_Nomenclatures; }
            set { m_Nomenclatures = value; }
        }

        public Insert[] Inserts
        {
            get { return m_Inserts; }
            set { m_Inserts = value; }
        }

        public Form[] Forms
        {
            get { return m_Forms; }
            set { m_Forms = value; }
        }

        public Letter[] Letters
        {
            get { return m_Letters; }
            set { m_Letters = value; }
        }

        public Image[] Images
        {
            get { return m_Images; }
            set { m_Images = value; }
        }

        public Event[] Events
        {
            get { return m_Events; }
            set { m_Events = value; }
        }

        public Page[] Pages
        {
            get { return m_Pages; }
            set { m_Pages = value; }
        }
    }
}
