/*
 * Builds a single OpenFicheByParameter call that opens the form chosen through a module parameter.
 * GetJavascript writes the arguments in a fixed order: the parameter's Guid, the callback function
 * or null, an object of named values evaluated with scope.$eval, the creation mode name, a
 * set-as-child flag, a patient id and a responsibility-centre code. ReadData fills the fields from
 * XML, using the defaults Single mode, set as child and no parameters. SetParent then attaches the
 * callback, the parameter values and both expressions to this statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    public sealed class OpenChildFicheByParameterStatement : Statement
    {
        /// <summary>
        /// The module parameter picks which form to open; only its Id reaches the script.
        /// </summary>
        private FormSelectionModuleParameter m_Parameter;
        private FunctionCall m_Callback;
        private ChildFicheParameter[] m_Parameters;
        private OpenChildFicheMode m_CreationMode;
        private bool m_SetAsChild;
        private Expression m_PatientId;
        private Expression m_ResponsabilityCenterCode;

        #region Javascript

        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // The formatted Guid is wrapped in single quotes, so the script receives it as a
            // string.
            builder.Append("OpenFicheByParameter('");
            builder.Append(Convention.FormatGuid(Parameter.Id));
            builder.Append("', ");

            // The callback is passed by reference as scope.<FunctionName> and is not called here.
            // A FunctionCall without a Function counts as absent and becomes null.
            if (Callback != null && Callback.Function != null)
            {
                builder.Append("scope.");
                builder.Append(Callback.Function.FunctionName);
            }
            else
                builder.Append("null");

            builder.Append(", {");

            // Example: parameters a and b with Angular expressions x and y give {"a":
            // scope.$eval("x"), "b": scope.$eval("y")}; with none the object is {}. Parameters
            // must be non-null, which ReadData's empty-array default ensures when the XML has
            // none.
            for (int index = 0; index < Parameters.Length; index++)
            {
                if (index > 0)
                    builder.Append(", ");

                var parameter = Parameters[index];
                builder.Append(string.Format("\"{0}\": scope.$eval(\"{1}\")", parameter.FilteredName, parameter.Value.GetAngularExpression()));
            }

            builder.Append("}, '");
            // The enum member's name, for instance Single, is passed as a quoted string.
            builder.Append(CreationMode.ToString());

            builder.Append("', ");
            // A page context forces false; in any other context the flag follows SetAsChild.
            if (context.IsPageContext)
                builder.Append("false");
            else if (SetAsChild)
                builder.Append("true");
            else
                builder.Append("false");

            // The patient id is sent only when the form is not opened as a child. With SetAsChild
            // true it is null even in a page context, where the flag above was already forced to
            // false.
            if (!SetAsChild && PatientId != null)
            {
                builder.Append(string.Format(", scope.$eval(\"{0}\")", PatientId.GetAngularExpression()));
            }
            else
            {
                builder.Append(", null");
            }

            // Unlike the patient id, this does not depend on SetAsChild; it is sent whenever an
            // expression is set.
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
        #endregion

        #region Entity implementation

        internal OpenChildFicheByParameterStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        /// <summary>
        /// m_Parameters is iterated without a null check, so ReadData, which supplies at least an
        /// empty array, must run before SetParent.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_Callback != null)
                m_Callback.SetParent(this);

            foreach (var parameter in m_Parameters)
                parameter.SetParent(this);

            if (m_PatientId != null)
                m_PatientId.SetParent(this);
            if (m_ResponsabilityCenterCode != null)
                m_ResponsabilityCenterCode.SetParent(this);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Defaults when the XML lacks an entry: null for entities, an empty array for
            // Parameters, Single for CreationMode and true for SetAsChild.
            m_Parameter = ReadEntity(this, entities, element, "Parameter", (FormSelectionModuleParameter)null);
            m_Callback = ReadEntity(this, entities, element, "Callback", (FunctionCall)null);
            m_Parameters = ReadEntities(this, entities, element, "Parameters", new ChildFicheParameter[0]);
            m_CreationMode = ReadEnum(this, entities, element, "CreationMode", OpenChildFicheMode.Single);
            m_SetAsChild = ReadBool(this, entities, element, "SetAsChild", true);
            m_PatientId = ReadEntity(this, entities, element, "PatientId", (Expression)null);
           
            m_ResponsabilityCenterCode = ReadEntity(this, entities, element, "ResponsabilityCenterCode", (Expression)null);

            base.ReadData(entities, element);
        }

        public FormSelectionModuleParameter Parameter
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

        public ChildFicheParameter[] Parameters
        {
            get
            {
                return m_Parameters;
            }
            set
            {
                m_Parameters = value;
            }
        }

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

        public bool SetAsChild
        {
            get
            {
                return m_SetAsChild;
            }
            set
            {
                m_SetAsChild = value;
            }
        }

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


        // visitor

        public override void Accept(IEntityVisitor visitor)
        {
            // Double dispatch to the visitor's overload for this type.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }


        #region IStatementVisitor Members

        public override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IStatementSwitch<T> s)
        {
            return s.Get(this);
        }
        #endregion

        #endregion
    }
}
