/*
 * Holds an image module item (description, raw bytes, format, width and height) loaded from XML by
 * ReadData. It also exposes the image as a Forms.Module.Contracts.IResource: the resource content
 * type is derived from the Extension enum, and no gzipped form is supplied.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Image
    /// </summary>
    public sealed class Image : ModuleItem, Forms.Module.Contracts.IResource
    {
        private string m_Description;
        private byte[] m_Content;
        private ImageExtension m_Extension;
        private int m_Width;
        private int m_Height;

        /// <summary>
        /// Maps jpg to image/jpg and png to image/png; any other ImageExtension value falls back to
        /// application/octet-stream. As an explicit interface member, it is reachable only through
        /// an IResource reference.
        /// </summary>
        string Forms.Module.Contracts.IResource.ContentType
        {
            get
            {
                switch (Extension) {
                case ImageExtension.jpg: return "image/jpg";
                case ImageExtension.png: return "image/png";
                default: return "application/octet-stream";
                }
            }
        }

        byte[] Forms.Module.Contracts.IResource.GZippedContent
        {
            // Always null; IResource consumers get no compressed copy of Content from this type.
            get { return null; }
        }

        internal Image(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Description = ReadString(this, entities, element, "Description", string.Empty);
            // null is the fallback, so Content can be null when the XML carries no image bytes.
            m_Content = ReadByteArray(this, entities, element, "Content", null);
            // Extension falls back to jpg, and Width and Height fall back to 0.
            m_Extension = ReadEnum<ImageExtension>(this, entities, element, "Extension", ImageExtension.jpg);
            m_Width = ReadInt(this, entities, element, "Width", 0);
            m_Height = ReadInt(this, entities, element, "Height", 0);
            base.ReadData(entities, element);
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public byte[] Content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public ImageExtension Extension
        {
            get { return m_Extension; }
            set { m_Extension = value; }
        }

        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        #region Visitor
        public override void Accept(IEntityVisitor visitor) { visitor.Visit(this); }
        public override T Accept<T>(IEntitySwitch<T> s) { return s.Get(this); }
        #endregion
    }
}
