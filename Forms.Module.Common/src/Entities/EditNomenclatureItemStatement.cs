/*
 * Emits one JavaScript call that opens an existing nomenclature item for editing, with the item id
 * evaluated in the Angular scope and a window width and height. ReadData fills the id expression
 * and both sizes. SetParent gives the expression this statement as its parent, and GetJavascript
 * writes the call from those three values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Editer un élément de nomenclature
    /// </summary>
    public sealed class EditNomenclatureItemStatement : Statement
    {
        /// <summary>
        /// Expression that yields the item id on the client. GetJavascript reads it without a null
        /// check.
        /// </summary>
        private Expression m_NomenclatureItemId;
        /// <summary>
        /// Width and height are written as plain integers, and ReadData passes 500 as the default
        /// for each.
        /// </summary>
        private int m_Width;
        private int m_Height;

        /// <summary>
        /// Génerer le contenu angularjs
        /// </summary>
        /// <param name="context"></param>
        /// <param name="builder"></param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            builder.Append("EditNomenclatureItem(");
            // The expression text is wrapped in scope.$eval("..."), so the id is computed in the
            // scope at run time. Example: with the text model.itemId and the default sizes, the
            // output is EditNomenclatureItem(scope.$eval("model.itemId"), 500, 500);
            builder.Append(string.Format("scope.$eval(\"{0}\")", NomenclatureItemId.GetAngularExpression()));
            builder.Append(", ");
            // No range check is made, so a zero or negative width or height is written as is.
            builder.Append(Width.ToString());
            builder.Append(", ");
            builder.Append(Height.ToString());
            builder.AppendLine(");");
        }

        #region Constructeurs + Init

        /// <summary>
        /// Crée une nouvelle instance de 'EditNomenclatureItemStatement'
        /// </summary>
		internal EditNomenclatureItemStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // The expression is optional at this point, so it is reparented only when ReadData or
            // the setter supplied one.
            if (m_NomenclatureItemId != null) m_NomenclatureItemId.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // The three values are read before base.ReadData runs.
            m_NomenclatureItemId = ReadEntity<Expression>(this, entities, element, "NomenclatureItemId", null);
            m_Width = ReadInt(this, entities, element, "Width", 500);
            m_Height = ReadInt(this, entities, element, "Height", 500);
            base.ReadData(entities, element);
        }

        #endregion

        /// <summary>
        /// Donne ou définit NomenclatureItemId
        /// </summary>
        public Expression NomenclatureItemId
        {
            get
            {
                return m_NomenclatureItemId;
            }
            set
            {
                // A new expression assigned here has no parent link until SetParent runs again.
                m_NomenclatureItemId = value;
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
                // No validation here; any int reaches the emitted call unchanged.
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
            // Overload resolution picks the visitor member whose parameter best matches this
            // sealed type.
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
