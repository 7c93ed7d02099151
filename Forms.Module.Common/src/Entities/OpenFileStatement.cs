using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Ouvrir un fichier
    /// </summary>
    public sealed class OpenFileStatement : Statement
    {
        private FileModuleParameter m_Parameter;

        /// <summary>
        /// Génerer le contenu angularjs
        /// </summary>
        /// <param name="context"></param>
        /// <param name="builder"></param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // The parameter id is emitted between single quotes as a formatted guid; Parameter
            // must be set or generation throws.
            builder.Append("OpenFileParameter('");
            builder.Append(Convention.FormatGuid(Parameter.Id));
            builder.AppendLine("');");
        }

        #region Constructeurs + Init

        /// <summary>
        /// Crée une nouvelle instance de 'OpenFileStatement'
        /// </summary>
        internal OpenFileStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// The parameter is a referenced entity, not owned, so it is not reparented.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Parameter = ReadEntity<FileModuleParameter>(this, entities, element, "Parameter", null);
            base.ReadData(entities, element);
        }

        #endregion

        /// <summary>
        /// Paramètre
        /// </summary>
        public FileModuleParameter Parameter
        {
            get
            {
                return m_Parameter;
            }
            set
            {
                m_Parameter = value;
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
