/*
 * Emits a JavaScript OpenFiche call that opens a letter, identified by its formatted id, with no
 * callback. The call carries an object literal of context dates, a practitioner and a default
 * template, then the creation mode, a child flag, and an optional patient id and responsibility
 * centre code. ReadData fills the fields with fallbacks. SetParent makes the optional expressions
 * point back to this statement, and GetJavascript writes one line from them.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Créer un nouveau courrier
    /// </summary>
    public sealed class OpenLetterStatement : Statement
    {
        /// <summary>
        /// Only its Id is used in the script, and it is read without a null check.
        /// </summary>
        private Letter m_Letter;
        private OpenChildFicheMode m_CreationMode;
        private Expression m_ContextPracticianId;
        private Expression m_ContextDate;
        private Expression m_ContextEndDate;
        /// <summary>
        /// Defaults to true. When true, the patient argument is forced to null, and the child flag
        /// is true unless the context is a page.
        /// </summary>
        private bool m_SetAsChild;
        private Expression m_DefaultTemplateId;
        private Expression m_PatientId;
        private Expression m_ResponsabilityCenterCode;

        /// <summary>
        /// Génerer le contenu angularjs
        /// </summary>
        /// <param name="context"></param>
        /// <param name="builder"></param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // The second argument is always the literal null, so no callback is ever passed for a
            // letter.
            builder.Append("OpenFiche('");
            builder.Append(Convention.FormatGuid(this.Letter.Id));
            // Unlike the optional keys of the other open statements, all four context keys are
            // always written, and each holds null when its expression is missing.
            builder.Append("', null, { \"DateFonctionnelle\": ");
            // Every value but the last is followed by ", " so that the next key can come straight
            // after it.
            if (ContextDate != null)
                builder.Append(string.Format("scope.$eval(\"{0}\"), ", ContextDate.GetAngularExpression()));
            else
                builder.Append("null, ");

            // ContextEndDate is sent under the key DateFinFonctionnelle.
            builder.Append("\"DateFinFonctionnelle\": ");
            if (ContextEndDate != null)
                builder.Append(string.Format("scope.$eval(\"{0}\"), ", ContextEndDate.GetAngularExpression()));
            else
                builder.Append("null, ");

            // ContextPracticianId is sent under the key IntervenantFonctionnelId.
            builder.Append("\"IntervenantFonctionnelId\": ");
            if (ContextPracticianId != null)
                builder.Append(string.Format("scope.$eval(\"{0}\"), ", ContextPracticianId.GetAngularExpression()));
            else
                builder.Append("null, ");

            // DefaultTemplateId is the last key, so it has no trailing comma and the literal is
            // closed at once.
            builder.Append("\"DefaultModeleId\": ");
            if (DefaultTemplateId != null)
            {
                builder.Append(string.Format("scope.$eval(\"{0}\")", DefaultTemplateId.GetAngularExpression()));
            }
            else
            {
                builder.Append("null");
            }

            // Example with nothing set, the defaults, and no page context: OpenFiche('<formatted
            // letter id>', null, { "DateFonctionnelle": null, "DateFinFonctionnelle": null,
            // "IntervenantFonctionnelId": null, "DefaultModeleId": null }, 'Single', true, null,
            // null);
            builder.Append(" }, '");
            // The enum name is quoted, for example 'Single'.
            builder.Append(CreationMode.ToString());
            builder.Append("', ");
            // A page context gives false; otherwise the flag equals SetAsChild.
            builder.Append(context.IsPageContext ? "false" : SetAsChild ? "true" : "false");
            // The patient id is sent only when SetAsChild is false and PatientId is set. In every
            // other case null fills the position.
            if (SetAsChild || PatientId == null)
            {
                builder.Append(", null");
            }
            else
            {
                builder.Append(string.Format(", scope.$eval(\"{0}\")", PatientId.GetAngularExpression()));
            }
            // This argument position is always filled, either with the evaluated code or with
            // null.
            if (ResponsabilityCenterCode != null)
            {
                builder.Append(string.Format(", scope.$eval(\"{0}\")", ResponsabilityCenterCode.GetAngularExpression()));
            }
            else
            {
                builder.Append(", null");
            }

            builder.AppendLine(");");
        }

        #region Constructeurs + Init

        /// <summary>
        /// Crée une nouvelle instance de 'OpenLetterStatement'
        /// </summary>
		internal OpenLetterStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Letter is not reparented; only the optional expressions that are present receive
            // this statement as parent.
            if (m_ContextPracticianId != null) m_ContextPracticianId.SetParent(this);
            if (m_ContextDate != null) m_ContextDate.SetParent(this);
            if (m_ContextEndDate != null) m_ContextEndDate.SetParent(this);
            if (m_DefaultTemplateId != null) m_DefaultTemplateId.SetParent(this);
            if (m_PatientId != null) m_PatientId.SetParent(this);
            if (m_ResponsabilityCenterCode != null) m_ResponsabilityCenterCode.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Letter falls back to null, and GetJavascript dereferences it without a check.
            m_Letter = ReadEntity<Letter>(this, entities, element, "Letter", null);
            m_CreationMode = ReadEnum<OpenChildFicheMode>(this, entities, element, "CreationMode", OpenChildFicheMode.Single);
            m_ContextPracticianId = ReadEntity<Expression>(this, entities, element, "ContextPracticianId", null);
            m_ContextDate = ReadEntity<Expression>(this, entities, element, "ContextDate", null);
            m_ContextEndDate = ReadEntity<Expression>(this, entities, element, "ContextEndDate", null);
            // The SetAsChild default of true means the PatientId expression is ignored in output
            // unless the element sets it to false.
            m_SetAsChild = ReadBool(this, entities, element, "SetAsChild", true);
            // All expressions are optional, and each missing one becomes a null value in the
            // script.
            m_DefaultTemplateId = ReadEntity<Expression>(this, entities, element, "DefaultTemplateId", null);
            m_PatientId = ReadEntity<Expression>(this, entities, element, "PatientId", null);
            m_ResponsabilityCenterCode = ReadEntity<Expression>(this, entities, element, "ResponsabilityCenterCode", null);
            base.ReadData(entities, element);
        }

        #endregion

        /// <summary>
        /// Donne ou définit Letter
        /// </summary>
        public Letter Letter
        {
            get
            {
                return m_Letter;
            }
            set
            {
                m_Letter = value;
            }
        }
        /// <summary>
        /// Donne ou définit CreationMode
        /// </summary>
        public OpenChildFicheMode CreationMode
        {
            get
            {
                return m_CreationMode;
            }
            set
            {
                m_CreationMode = value;
            }
        }
        /// <summary>
        /// Id de la personne responsable attribué au courrier
        /// </summary>
        public Expression ContextPracticianId
        {
            get
            {
                return m_ContextPracticianId;
            }
            set
            {
                // An expression assigned through a setter gets no parent link until SetParent runs
                // again.
                m_ContextPracticianId = value;
            }
        }
        /// <summary>
        /// Date fonctionnelle du contexte de la fiche
        /// </summary>
        public Expression ContextDate
        {
            get
            {
                return m_ContextDate;
            }
            set
            {
                m_ContextDate = value;
            }
        }
        /// <summary>
        /// Date fonctionnelle de fin du contexte de la fiche
        /// </summary>
        public Expression ContextEndDate
        {
            get
            {
                return m_ContextEndDate;
            }
            set
            {
                m_ContextEndDate = value;
            }
        }
        /// <summary>
        /// Donne ou définit SetAsChild
        /// </summary>
        public bool SetAsChild
        {
            get
            {
                return m_SetAsChild;
            }
            set
            {
                // Changes both the child flag and whether PatientId is emitted.
                m_SetAsChild = value;
            }
        }
        /// <summary>
        /// Donne ou définit DefaultTemplateId
        /// </summary>
        public Expression DefaultTemplateId
        {
            get
            {
                return m_DefaultTemplateId;
            }
            set
            {
                m_DefaultTemplateId = value;
            }
        }
        /// <summary>
        /// Patient assigné au courrier
        /// </summary>
        public Expression PatientId
        {
            get
            {
                return m_PatientId;
            }
            set
            {
                m_PatientId = value;
            }
        }
        /// <summary>
        /// Centre de responsabilité du courrier
        /// </summary>
        public Expression ResponsabilityCenterCode
        {
            get
            {
                return m_ResponsabilityCenterCode;
            }
            set
            {
                m_ResponsabilityCenterCode = value;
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
