using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Instruction d'appel de fonction
    /// </summary>
    public sealed class FunctionCallStatement : Statement
    {
        /// <summary>
        /// Fonction à appeler
        /// </summary>
        private FunctionCall m_FunctionCall;
        /// <summary>
        /// Attente en milliseconde à effectuer avant l'appel de la fonction
        /// </summary>
        private int m_Delay;
        /// <summary>
        /// Générer le code javascript
        /// </summary>
        /// <param name="context">Contexte d'édition</param>
        /// <param name="builder">Outils de génération de code</param>
        public override void GetJavascript(EditionContext context, JavascriptBuilder builder)
        {
            // With a positive Delay, the call is wrapped in setTimeout plus $apply, because a
            // timer runs outside the Angular digest. A Delay of 0 or less makes the call
            // synchronous.
            if(Delay > 0)
            {
                builder.AppendLine("setTimeout(function() {");
                builder.IncreaseIndent();
                builder.AppendLine("scope.$apply(function() {");
                builder.IncreaseIndent();
                // The current functionParameters are saved, swapped for newParameters if that
                // variable exists in the enclosing script, and restored after the call. The
                // delayed function thus sees the parameters that applied when the statement ran.
                builder.AppendLine("var oldParameters = scope.functionParameters");
                builder.AppendLine("if(typeof newParameters != 'undefined') {");
                builder.IncreaseIndent();
                builder.AppendLine("scope.functionParameters = newParameters;");
                builder.DecreaseIndent();
                builder.AppendLine("}");
            }
            builder.Append("scope.");
            builder.Append(FunctionCall.Function.FunctionName);
            builder.Append("(");
            // Arguments are passed in order of parameter FilteredName, not in the order they were
            // declared. The target function must therefore declare its parameters in that same
            // sorted order.
            FunctionCallParameter[] parameters = FunctionCall.Parameters.OrderBy(p => p.FunctionParameter.FilteredName).ToArray();
            for(int i = 0; i < parameters.Length; i++)
            {
                FunctionCallParameter parameter = parameters[i];
                if (i > 0)
                {
                    builder.Append(", ");
                }
                if (parameter.ExpressionParameter == null)
                {
                    builder.Append("undefined");
                    continue;
                }
                builder.Append("scope.$eval(\"");
                builder.Append(parameter.ExpressionParameter.GetAngularExpression());
                builder.Append("\")");
            }
            builder.AppendLine(");");
            if (Delay > 0)
            {
                builder.AppendLine("scope.functionParameters = oldParameters;");
                builder.DecreaseIndent();
                builder.AppendLine("});");
                builder.DecreaseIndent();
                // Delay is in milliseconds; for example, 500 yields a closing line of "}, 500);".
                builder.AppendLine("}, " + Delay + ");");
            }
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="entities">Collection des entitées</param>
        /// <param name="id">Identifiant</param>
        internal FunctionCallStatement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }
        /// <summary>
        /// Définir le conteneur de cette classe
        /// </summary>
        /// <param name="parent">Conteneur auquel cette classe est rattachée</param>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_FunctionCall != null) m_FunctionCall.SetParent(this);
        }
        /// <summary>
        /// Lire les données d'une entité
        /// </summary>
        /// <param name="entities">Entités</param>
        /// <param name="element">Noeud xml</param>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_FunctionCall = Entity.ReadEntity<FunctionCall>(this, entities, element, "FunctionCall", null);
            // Delay defaults to 0 when absent from the XML, which gives an immediate call.
            m_Delay = Entity.ReadInt(this, entities, element, "Delay", 0);
            base.ReadData(entities, element);
        }
        /// <summary>
        /// Fonction à appeler
        /// </summary>
        public FunctionCall FunctionCall
        {
            get
            {
                return m_FunctionCall;
            }
            set
            {
                m_FunctionCall = value;
            }
        }
        /// <summary>
        /// Attente en milliseconde à effectuer avant l'appel de la fonction
        /// </summary>
        public int Delay
        {
            get
            {
                return m_Delay;
            }
            set
            {
                m_Delay = value;
            }
        }
        /// <summary>
        /// Visiter l'entité avec un visiteur
        /// </summary>
        /// <param name="visitor">Visiteur</param>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }
        /// <summary>
        /// Visiter l'entité avec un visiteur switch
        /// </summary>
        /// <param name="s">Visiteur switch</param>
        /// <typeparam name="T">Type du visiteur</typeparam>
        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
        /// <summary>
        /// Visiter l'entité avec un visiteur
        /// </summary>
        /// <param name="visitor">Visiteur</param>
        public override void Accept(IStatementVisitor visitor)
        {
            visitor.Visit(this);
        }
        /// <summary>
        /// Visiter l'entité avec un visiteur switch
        /// </summary>
        /// <param name="s">Visiteur switch</param>
        /// <typeparam name="T">Type du visiteur</typeparam>
        public override T Accept<T>(IStatementSwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
