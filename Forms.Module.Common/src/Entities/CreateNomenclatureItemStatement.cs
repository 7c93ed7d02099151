using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Créer un nouvel élément de nomenclature
    /// </summary>
    public sealed class CreateNomenclatureItemStatement : Statement
    {
        private Nomenclature m_Nomenclature;
        private int m_Width;
        private int m_Height;

        /// <summary>
        /// Génerer le contenu angularjs
        /// </summary>
        /// <param name="context"></param>
        /// <param name="builder"></param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // Nomenclature must be set; its id is emitted as a quoted guid.
            builder.Append("CreateNomenclatureItem('");
            builder.Append(Convention.FormatGuid(this.Nomenclature.Id));
            builder.Append("', ");
            // Popup size in pixels, 500 by 500 when the XML gives none.
            builder.Append(Width.ToString());
            builder.Append(", ");
            builder.Append(Height.ToString());
            builder.AppendLine(");");
        }

        #region Constructeurs + Init

        /// <summary>
        /// Crée une nouvelle instance de 'CreateNomenclatureItemStatement'
        /// </summary>
		internal CreateNomenclatureItemStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// Nomenclature is a referenced entity, so nothing here is reparented.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Nomenclature = ReadEntity<Nomenclature>(this, entities, element, "Nomenclature", null);
            // ReadInt falls back to 500 for each dimension; any value, including zero or negative,
            // is passed through.
            m_Width = ReadInt(this, entities, element, "Width", 500);
            m_Height = ReadInt(this, entities, element, "Height", 500);
            base.ReadData(entities, element);
        }

        #endregion

        /// <summary>
        /// Donne ou définit Nomenclature
        /// </summary>
        public Nomenclature Nomenclature
        {
            get
            {
                return m_Nomenclature;
            }
            set
            {
                m_Nomenclature = value;
            }
        }
        /// <summary>
        /// Donne ou définit Width
        /// </summary>
        public int Width
        {
            get
            {
                return m_Width;
            }
            set
            {
                m_Width = value;
            }
        }
        /// <summary>
        /// Donne ou définit Height
        /// </summary>
        public int Height
        {
            get
            {
                return m_Height;
            }
            set
            {
                m_Height = value;
            }
        }

        #region Visitors

        /// <summary>
        /// Visitor pattern
        /// </summary>
        /// <param name="visitor"></param>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }
        /// <summary>
        /// Switch pattern
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
        /// <summary>
        /// Visitor pattern
        /// </summary>
        /// <param name="visitor"></param>
        public override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
        /// <summary>
        /// Switch pattern
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public override T Accept<T>(IStatementSwitch<T> s)
        {
            return s.Get(this);
        }
        #endregion
    }
}
