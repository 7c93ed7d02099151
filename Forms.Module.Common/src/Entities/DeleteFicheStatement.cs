/*
 * Emits JavaScript that removes the fiche of the sub-form bound to a model field, and can pass a
 * scope callback along. ReadData fills Field and Callback, SetParent then gives the callback this
 * statement as its parent, and GetJavascript looks Field up among the view's child-form container
 * bindings. When no binding matches, GetJavascript writes nothing at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Supprimer une fiche sous formulaire au click sur un icone
    /// </summary>
    public sealed class DeleteFicheStatement : Statement
    {
        /// <summary>
        /// Model field whose sub-form binding GetJavascript searches for; its Lid identifies the
        /// sub-form in the emitted call.
        /// </summary>
        private ModelField m_Field;
        private FunctionCall m_Callback;

        /// <summary>
        /// Génerer le contenu angularjs
        /// </summary>
        /// <param name="context"></param>
        /// <param name="builder"></param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // Every binding value is cast to ModelValueSource before its Field is compared with
            // this statement's Field, and only the first match is kept.
            var binding = context.View.RegistrationContext.ChildFormContainerElements.FirstOrDefault(c => ((ModelValueSource)c.Value).Field == Field);
            if (binding != null)
            {
                // With a Lid of 12 and a callback function named onDone, the two emitted lines are
                // "var subForm = forms.GetSubFormByFieldIdAndUniqueId(12,
                // scope.data.model.$uniqueId);" and "RemoveFicheFromIframe(subForm.FicheId,
                // subForm.ContextId, scope.onDone);".
                builder.Append("var subForm = forms.GetSubFormByFieldIdAndUniqueId(");
                builder.Append(Field.Lid.ToString());
                builder.AppendLine(", scope.data.model.$uniqueId);");
                builder.Append("RemoveFicheFromIframe(subForm.FicheId, subForm.ContextId, ");
                // A callback whose Function is null counts as no callback, so the literal null is
                // passed as the third argument.
                if (Callback != null && Callback.Function != null)
                {
                    builder.Append("scope.");
                    builder.Append(Callback.Function.FunctionName);
                }
                else
                    builder.Append("null");
                builder.AppendLine(");");
            }
        }

        #region Constructeurs + Init

        /// <summary>
        /// Crée une nouvelle instance de 'DeleteFicheStatement'
        /// </summary>
		internal DeleteFicheStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // Only the callback is given this statement as parent; Field is left as it is.
            if (m_Callback != null) m_Callback.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Both references get null as their fallback, and once a binding matches, Field.Lid is
            // read without a null check.
            m_Field = ReadEntity<ModelField>(this, entities, element, "Field", null);
            m_Callback = ReadEntity<FunctionCall>(this, entities, element, "Callback", null);
            base.ReadData(entities, element);
        }

        #endregion

        /// <summary>
        /// Donne ou définit Field
        /// </summary>
        public ModelField Field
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
                // A callback assigned here has no parent link to this statement until SetParent
                // runs again.
                m_Callback = value;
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
