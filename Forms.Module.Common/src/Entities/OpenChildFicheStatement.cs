/*
 * Emits a JavaScript OpenFiche call for a view identified by its formatted id. The call also
 * carries an optional callback, an object literal of named parameters, the creation mode, a child
 * flag, and an optional patient id and responsibility centre code. ReadData fills the fields from
 * the XML element, with fallbacks. SetParent makes the callback, each parameter and the optional
 * expressions point back to this statement, and GetJavascript writes the call as one line.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Ouvrir une fiche fille d'après une liste de fiche dans une iframe
    /// </summary>
    public sealed class OpenChildFicheStatement : Statement
    {
        private Form m_Form;
        /// <summary>
        /// Only its Id reaches the script, and GetJavascript reads it without a null check.
        /// </summary>
        private View m_View;
        private FunctionCall m_Callback;
        /// <summary>
        /// ReadData falls back to an empty array, so the SetParent and GetJavascript loops can run
        /// without a null test.
        /// </summary>
        private ChildFicheParameter[] m_Parameters;
        private OpenChildFicheMode m_CreationMode;
        /// <summary>
        /// Defaults to true. When true, the patient argument is forced to null, and the child flag
        /// is true unless the context is a page.
        /// </summary>
        private bool m_SetAsChild;
        private Expression m_PatientId;
        private Expression m_ResponsabilityCenterCode;

        /// <summary>
        /// Génerer le contenu angularjs
        /// </summary>
        /// <param name="context"></param>
        /// <param name="builder"></param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            builder.Append("OpenFiche('");
            // Example start: with no callback the output begins OpenFiche('<formatted view id>',
            // null, {
            builder.Append(Convention.FormatGuid(this.View.Id));
            builder.Append("', ");
            // A callback whose Function is null is treated as absent and written as null.
            if (Callback != null && Callback.Function != null)
            {
                builder.Append("scope.");
                builder.Append(Callback.Function.FunctionName);
            }
            else
                builder.Append("null");

            builder.Append(", {");

            {
                for (int i = 0; i < Parameters.Length; i++)
                {
                    // A comma goes only between entries. Parameters a and b give "a":
                    // scope.$eval("x"), "b": scope.$eval("y"), and an empty array gives {}.
                    if (i > 0)
                        builder.Append(", ");

                    ChildFicheParameter parameter = Parameters[i];
                    // FilteredName is used as the key and Value is evaluated in scope; Value is
                    // dereferenced without a check.
                    builder.Append(string.Format("\"{0}\": scope.$eval(\"{1}\")", parameter.FilteredName, parameter.Value.GetAngularExpression()));
                }
            }

            builder.Append("}, '");
            // Written by its enum name in single quotes, for example 'Single'.
            builder.Append(CreationMode.ToString());
            builder.Append("', ");
            // A page context forces false; otherwise the flag follows SetAsChild.
            if (context.IsPageContext || !SetAsChild)
                builder.Append("false");
            else builder.Append("true");
            // With SetAsChild true or no PatientId, null is emitted. With SetAsChild false and
            // PatientId set, the evaluated id is emitted.
            if (SetAsChild || PatientId == null)
            {
                builder.Append(", null");
            }
            else
            {
                builder.Append(string.Format(", scope.$eval(\"{0}\")", PatientId.GetAngularExpression()));
            }
            // The responsibility centre code is optional, but its argument position is always
            // filled, with null when absent.
            if (ResponsabilityCenterCode != null)
            {
                builder.Append(string.Format(", scope.$eval(\"{0}\")", ResponsabilityCenterCode.GetAngularExpression()));
            }
            else
            {
                builder.Append(", null");
            }

            // Full example with the defaults, outside a page context: OpenFiche('<formatted view
            // id>', null, {}, 'Single', true, null, null);
            builder.AppendLine(");");
        }

        #region Constructeurs + Init

        /// <summary>
        /// Crée une nouvelle instance de 'OpenChildFicheStatement'
        /// </summary>
		internal OpenChildFicheStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Form and View are not reparented here; only the owned callback, the parameters and
            // the optional expressions are.
            if (m_Callback != null) m_Callback.SetParent(this);
            // No null check, so m_Parameters must already hold an array from ReadData or the
            // setter.
            foreach (ChildFicheParameter parameter in m_Parameters)
                parameter.SetParent(this);
            if (m_PatientId != null) m_PatientId.SetParent(this);
            if (m_ResponsabilityCenterCode != null) m_ResponsabilityCenterCode.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Form = ReadEntity<Form>(this, entities, element, "Form", null);
            m_View = ReadEntity<View>(this, entities, element, "View", null);
            m_Callback = ReadEntity<FunctionCall>(this, entities, element, "Callback", null);
            // An empty array is passed as the fallback for Parameters.
            m_Parameters = ReadEntities<ChildFicheParameter>(this, entities, element, "Parameters", new ChildFicheParameter[0]);
            m_CreationMode = ReadEnum<OpenChildFicheMode>(this, entities, element, "CreationMode", OpenChildFicheMode.Single);
            // The SetAsChild default of true makes the patient argument null unless the element
            // states otherwise.
            m_SetAsChild = ReadBool(this, entities, element, "SetAsChild", true);
            m_PatientId = ReadEntity<Expression>(this, entities, element, "PatientId", null);
            m_ResponsabilityCenterCode = ReadEntity<Expression>(this, entities, element, "ResponsabilityCenterCode", null);
            base.ReadData(entities, element);
        }

        #endregion

        /// <summary>
        /// Donne ou définit Form
        /// </summary>
        public Form Form
        {
            get
            {
                return m_Form;
            }
            set
            {
                m_Form = value;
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
                // A null assigned here makes both loops over Parameters throw.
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
