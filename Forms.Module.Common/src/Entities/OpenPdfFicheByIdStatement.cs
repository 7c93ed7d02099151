using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Ouvrir un document PDF
    /// </summary>
    public sealed class OpenPdfFicheByIdStatement : Statement
    {
        private Expression m_FicheId;

        /// <summary>
        /// Génerer le contenu angularjs
        /// </summary>
        /// <param name="context"></param>
        /// <param name="builder"></param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            builder.Append("OpenPdfFicheById(");
            // FicheId is required here: a null expression throws while generating the script. The
            // angular expression is wrapped in double quotes, so it must not contain an unescaped
            // double quote.
            builder.Append(string.Format("scope.$eval(\"{0}\")", FicheId.GetAngularExpression()));
            builder.AppendLine(");");
        }

        #region Constructeurs + Init

        /// <summary>
        /// Crée une nouvelle instance de 'OpenPdfFicheByIdStatement'
        /// </summary>
        internal OpenPdfFicheByIdStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Only the expression is owned by this statement, so only it is reparented.
            if (m_FicheId != null) m_FicheId.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_FicheId = ReadEntity<Expression>(this, entities, element, "FicheId", null);
            base.ReadData(entities, element);
        }

        #endregion

        /// <summary>
        /// Donne ou définit FicheId
        /// </summary>
        public Expression FicheId
        {
            get
            {
                return m_FicheId;
            }
            set
            {
                m_FicheId = value;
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
