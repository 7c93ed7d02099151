/*
 * An event declared as a module item, with its parameters. Its name becomes the identifier used
 * for broadcasting. EventName puts "Event_" in front of the filtered name. EventHandlerFunction
 * uses that string both as the scope.$on channel and inside its listener's variable name.
 */
using System.Xml;
using Forms.Module.Common.Model;
using System.Collections.Generic;

namespace Forms.Module.Common.Entities
{
    public sealed class Event : ModuleItem
    {
        #region Fields

        private FunctionParameter[] m_Parameters;

        #endregion

        #region Properties

        public string FilteredName
        {
            get { return Utils.FilterName(Name); }
        }

        /// <summary>
        /// If FilteredName is X, this returns "Event_X". A handler for it is then named
        /// "Func_Event_X".
        /// </summary>
        public string EventName
        {
            get
            {
                return string.Format("Event_{0}", FilteredName);
            }
        }

        #endregion

        internal Event(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            // ReadData defaults m_Parameters to an empty array, so after ReadData this loop runs
            // zero times rather than failing on null.
            foreach (var fp in m_Parameters)
                fp.SetParent(this);
        }

        internal override void ReadData(System.Collections.Generic.Dictionary<System.Guid, Entity> entities, System.Xml.XmlElement element)
        {
            m_Parameters = ReadEntities<FunctionParameter>(this, entities, element, "Parameters", new FunctionParameter[0]);
            base.ReadData(entities, element);
        }

        public FunctionParameter[] Parameters
        {
            get { return m_Parameters; }
            set { m_Parameters = value; }
        }
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
