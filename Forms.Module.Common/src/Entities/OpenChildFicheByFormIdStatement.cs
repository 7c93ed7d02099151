/*
 * Emits a JavaScript call that opens a fiche chosen by a form id evaluated in the Angular scope.
 * The call also carries an optional callback, an object literal of context values and named
 * parameters, the creation mode, a child flag, and an optional patient id and responsibility
 * centre code. ReadData fills every field from the XML element, with fallbacks. SetParent then
 * makes each owned expression, the callback and each parameter point back to this statement.
 * GetJavascript turns those values into one line.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Ouvrir une fiche d'après son formulaire
    /// </summary>
    public sealed class OpenChildFicheByFormIdStatement : Statement
    {
        /// <summary>
        /// Evaluated on the client to get the form id, and read without a null check in
        /// GetJavascript.
        /// </summary>
        private Expression m_FormId;
        private FunctionCall m_Callback;
        /// <summary>
        /// ReadData falls back to an empty array, so the loops in SetParent and GetJavascript can
        /// run without a null test.
        /// </summary>
        private ChildFicheParameter[] m_Parameters;
        /// <summary>
        /// Written into the call by its enum name, in single quotes; ReadData defaults it to
        /// Single.
        /// </summary>
        private OpenChildFicheMode m_CreationMode;
        /// <summary>
        /// Defaults to true. When true, the patient argument is always null, and the child flag is
        /// true unless the context is a page.
        /// </summary>
        private bool m_SetAsChild;
        private Expression m_ContextPracticianId;
        private Expression m_ContextDate;
        private Expression m_PatientId;
        private Expression m_ResponsabilityCenterCode;

        /// <summary>
        /// Génerer le contenu angularjs
        /// </summary>
        /// <param name="context"></param>
        /// <param name="builder"></param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            builder.Append("OpenFicheByFormulaireSelectionId(");
            // Example start: with form id text model.formId and no callback, the output begins
            // OpenFicheByFormulaireSelectionId(scope.$eval("model.formId"), null, {
            builder.Append(string.Format("scope.$eval(\"{0}\"), ", FormId.GetAngularExpression()));
            // A callback without a resolved Function is treated as absent and becomes the literal
            // null.
            if (Callback != null && Callback.Function != null)
            {
                builder.Append("scope.");
                builder.Append(Callback.Function.FunctionName);
            }
            else
                builder.Append("null");

            builder.Append(", {");

            // Each context entry ends with its own ", " separator, so the named parameters can
            // follow directly after it.
            if (ContextDate != null)
            {
                // The ContextDate value is sent under the key DateFonctionnelle; the key is left
                // out when the expression is null.
                builder.Append("\"DateFonctionnelle\": ");
                builder.Append(string.Format("scope.$eval(\"{0}\"), ", ContextDate.GetAngularExpression()));
            }
            if (ContextPracticianId != null)
            {
                // The ContextPracticianId value is sent under the key IntervenantFonctionnelId;
                // the key is left out when the expression is null.
                builder.Append("\"IntervenantFonctionnelId\": ");
                builder.Append(string.Format("scope.$eval(\"{0}\"), ", ContextPracticianId.GetAngularExpression()));
            }

            {
                for (int i = 0; i < Parameters.Length; i++)
                {
                    // A comma goes only between parameters. Two parameters a and b give "a":
                    // scope.$eval("x"), "b": scope.$eval("y").
                    if (i > 0)
                        builder.Append(", ");

                    ChildFicheParameter parameter = Parameters[i];
                    // FilteredName becomes the key and the parameter's Value expression is
                    // evaluated in scope. Value is dereferenced without a null check.
                    builder.Append(string.Format("\"{0}\": scope.$eval(\"{1}\")", parameter.FilteredName, parameter.Value.GetAngularExpression()));
                }
            }

            builder.Append("}, '");
            // Example: the Single mode is written as 'Single'.
            builder.Append(CreationMode.ToString());
            builder.Append("', ");
            // In a page context the flag is false whatever SetAsChild holds; otherwise it equals
            // SetAsChild.
            if (context.IsPageContext || !SetAsChild)
                builder.Append("false");
            else builder.Append("true");
            // The patient id is sent only when SetAsChild is false and PatientId is set. Any other
            // case emits null in its place.
            if (SetAsChild || PatientId == null)
            {
                builder.Append(", null");
            }
            else
            {
                builder.Append(string.Format(", scope.$eval(\"{0}\")", PatientId.GetAngularExpression()));
            }
            // The last argument is always present: either the evaluated code or null.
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
        /// Crée une nouvelle instance de 'OpenChildFicheByFormIdStatement'
        /// </summary>
		internal OpenChildFicheByFormIdStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Only owned pieces that exist are reparented; m_Parameters is looped without a check,
            // so ReadData or the setter must have supplied an array first.
            if (m_FormId != null) m_FormId.SetParent(this);
            if (m_Callback != null) m_Callback.SetParent(this);
            foreach (ChildFicheParameter parameter in m_Parameters)
                parameter.SetParent(this);
            if (m_ContextPracticianId != null) m_ContextPracticianId.SetParent(this);
            if (m_ContextDate != null) m_ContextDate.SetParent(this);
            if (m_PatientId != null) m_PatientId.SetParent(this);
            if (m_ResponsabilityCenterCode != null) m_ResponsabilityCenterCode.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_FormId = ReadEntity<Expression>(this, entities, element, "FormId", null);
            m_Callback = ReadEntity<FunctionCall>(this, entities, element, "Callback", null);
            // An empty array is passed as the fallback for the Parameters list.
            m_Parameters = ReadEntities<ChildFicheParameter>(this, entities, element, "Parameters", new ChildFicheParameter[0]);
            m_CreationMode = ReadEnum<OpenChildFicheMode>(this, entities, element, "CreationMode", OpenChildFicheMode.Single);
            // Reading SetAsChild with a default of true means that, unless it is stated otherwise,
            // the patient id is dropped from the call.
            m_SetAsChild = ReadBool(this, entities, element, "SetAsChild", true);
            m_ContextPracticianId = ReadEntity<Expression>(this, entities, element, "ContextPracticianId", null);
            m_ContextDate = ReadEntity<Expression>(this, entities, element, "ContextDate", null);
            m_PatientId = ReadEntity<Expression>(this, entities, element, "PatientId", null);
            m_ResponsabilityCenterCode = ReadEntity<Expression>(this, entities, element, "ResponsabilityCenterCode", null);
            base.ReadData(entities, element);
        }

        #endregion

        /// <summary>
        /// Donne ou définit FormId
        /// </summary>
        public Expression FormId
        {
            get
            {
                return m_FormId;
            }
            set
            {
                m_FormId = value;
            }
        }
        /// <summary>
        /// Donne ou définit Callback
        /// </summary>
        public FunctionCall Callback
        {
            get
            {
                return m_Callback;
            }
            set
            {
                m_Callback = value;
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
                // A null array assigned here makes both the SetParent loop and the GetJavascript
                // loop throw.
                m_Parameters = value;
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
        /// Donne ou définit ContextPracticianId
        /// </summary>
        public Expression ContextPracticianId
        {
            get
            {
                return m_ContextPracticianId;
            }
            set
            {
                m_ContextPracticianId = value;
            }
        }
        /// <summary>
        /// Donne ou définit ContextDate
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
        /// Donne ou définit PatientId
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
        /// Donne ou définit ResponsabilityCenterCode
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
