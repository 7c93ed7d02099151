/*
 * The form is saved first, then UploadBelvotixChildFile runs with a completion handler and an
 * optional initial file name as its second argument. The handler runs inside scope.$apply, writes
 * the returned id into the file field's model value and then runs any configured callback.
 * ReadData loads the field, callback and initial name from XML, and SetParent attaches the
 * callback and initial name to this statement.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Same flow as UploadFileStatement, but it calls UploadBelvotixChildFile. The field is set
    /// only when an id comes back, and scope.uploadedFileName is swapped in only while the callback
    /// runs.
    /// </summary>
    public sealed class UploadBelvotixChildFileStatement : Statement
    {
        private FileModelField m_Field;
        private FunctionCall m_Callback;
        private Expression m_InitialFileName;

        #region implementation
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // The handler receives the new id and the uploaded file name. Wrapping its body in
            // scope.$apply makes the model change visible to Angular bindings.
            builder.AppendLine("SaveAndCallback(function(){UploadBelvotixChildFile(function(id, uploadedFileName){scope.$apply(function(){");
            builder.IncreaseIndent();

            // A falsy id such as null, undefined or 0 skips both the field update and the
            // callback.
            builder.AppendLine("if(id) {");
            builder.IncreaseIndent();
            builder.AppendLine(string.Format("scope.data.model.{0}.value = id;", Field.FilteredName));
            // The callback can read scope.uploadedFileName to get this upload's name. The earlier
            // value is restored right after, but not if the callback throws, because the restore
            // line would then not run.
            if (Callback != null && Callback.Function != null)
            {
                builder.AppendLine("var oldUploadedFileName = scope.uploadedFileName;");
                builder.AppendLine(string.Format("scope.uploadedFileName = uploadedFileName;"));
                builder.AppendLine("scope." + Callback.GetJavascriptFunctionDeclaration());
                builder.AppendLine("scope.uploadedFileName = oldUploadedFileName;");
            }
            builder.DecreaseIndent();
            builder.AppendLine("}");

            builder.DecreaseIndent();
            // Closes the $apply function and the handler; the second argument follows the comma.
            builder.Append("})}, ");

            // The initial file name is evaluated on the scope when given, and null is passed
            // otherwise.
            if (InitialFileName != null)
                builder.Append(string.Format("scope.$eval(\"{0}\")", InitialFileName.GetAngularExpression()));
            else
                builder.Append("null");


            // Closes UploadBelvotixChildFile, the save callback and SaveAndCallback.
            builder.AppendLine(")});");
        }
        #endregion

        #region Entity implementation

        internal UploadBelvotixChildFileStatement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id) { }
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_Callback != null)
                m_Callback.SetParent(this);

            if (m_InitialFileName != null)
                m_InitialFileName.SetParent(this);
        }
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Each missing entry falls back to null; Field must still be set before GetJavascript
            // runs.
            m_Field = ReadEntity(this, entities, element, "Field", (FileModelField)null);
            m_Callback = ReadEntity(this, entities, element, "Callback", (FunctionCall)null);
            m_InitialFileName = ReadEntity(this, entities, element, "InitialFileName", (Expression)null);

            base.ReadData(entities, element);
        }

        public FileModelField Field
        {
            get
            {
                return m_Field;
            }
            set
            {
                m_Field = value;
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

        public Expression InitialFileName
        {
            get
            {
                return m_InitialFileName;
            }
            set
            {
                m_InitialFileName = value;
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
