/*
 * Emits a JavaScript OpenPage call that shows a view in a popup. The call carries the view's
 * formatted id, an object literal of named parameters evaluated in scope, an optional title, and a
 * width and height. ReadData fills the fields, with 500 as the default for both sizes. SetParent
 * makes each parameter and the title point back to this statement, and GetJavascript writes the
 * call.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Ouvrir une page en popup
    /// </summary>
    public sealed class OpenPageStatement : Statement
    {
        private Page m_Page;
        /// <summary>
        /// Only its Id reaches the script, and it is read without a null check.
        /// </summary>
        private View m_View;
        /// <summary>
        /// ReadData falls back to an empty array, so both loops can run without a null test.
        /// </summary>
        private ChildFicheParameter[] m_Parameters;
        private Expression m_Title;
        /// <summary>
        /// Written as plain integers with no range check; the default is 500.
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
            builder.Append("OpenPage('");
            builder.Append(Convention.FormatGuid(this.View.Id));
            builder.Append("', {");

            {
                // A comma goes only between entries. Two parameters a and b give {"a":
                // scope.$eval("x"), "b": scope.$eval("y")}, and none gives {}.
                for (int i = 0; i < Parameters.Length; i++)
                {
                    if (i > 0)
                        builder.Append(", ");

                    ChildFicheParameter parameter = Parameters[i];
                    // FilteredName becomes the key and the Value expression is evaluated in scope;
                    // Value is not null-checked.
                    builder.Append(string.Format("\"{0}\": scope.$eval(\"{1}\")", parameter.FilteredName, parameter.Value.GetAngularExpression()));
                }
            }

            builder.Append("}, ");
            if (Title != null)
            {
                // The title uses GetToStringAngularExpression, not GetAngularExpression, before it
                // is wrapped in scope.$eval.
                builder.Append(string.Format("scope.$eval(\"{0}\")", Title.GetToStringAngularExpression()));
            }
            else
            {
                // With no title, the literal null keeps the width and height in their positions.
                builder.Append("null");
            }

            builder.Append(", ");
            builder.Append(Width.ToString());
            builder.Append(", ");
            builder.Append(Height.ToString());
            // Example with no parameters, no title and the default sizes: OpenPage('<formatted
            // view id>', {}, null, 500, 500);
            builder.Append(");");
        }

        #region Constructeurs + Init

        /// <summary>
        /// Crée une nouvelle instance de 'OpenPageStatement'
        /// </summary>
		internal OpenPageStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // No null check, so m_Parameters must already hold an array from ReadData or the
            // setter.
            foreach (ChildFicheParameter parameter in m_Parameters)
                parameter.SetParent(this);
            // Page and View are not reparented; only the parameters and the optional title are.
            if (m_Title != null) m_Title.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Page = ReadEntity<Page>(this, entities, element, "Page", null);
            m_View = ReadEntity<View>(this, entities, element, "View", null);
            // An empty array is passed as the fallback for Parameters.
            m_Parameters = ReadEntities<ChildFicheParameter>(this, entities, element, "Parameters", new ChildFicheParameter[0]);
            m_Title = ReadEntity<Expression>(this, entities, element, "Title", null);
            // Both sizes are given 500 as the default.
            m_Width = ReadInt(this, entities, element, "Width", 500);
            m_Height = ReadInt(this, entities, element, "Height", 500);
            base.ReadData(entities, element);
        }

        #endregion

        /// <summary>
        /// Donne ou définit Page
        /// </summary>
        public Page Page
        {
            get
            {
                return m_Page;
            }
            set
            {
                m_Page = value;
            }
        }
        /// <summary>
        /// Donne ou définit View
        /// </summary>
        public View View
        {
            get
            {
                return m_View;
            }
            set
            {
                m_View = value;
            }
        }
        /// <summary>
        /// Donne ou définit Parameters
        /// </summary>
        public ChildFicheParameter[] Parameters
        {
            get
            {
                return m_Parameters;
            }
            set
            {
                // A null assigned here makes both loops over Parameters throw.
                m_Parameters = value;
            }
        }
        /// <summary>
        /// Donne ou définit Title
        /// </summary>
        public Expression Title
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
                // Any int is accepted here and written to the call unchanged.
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
