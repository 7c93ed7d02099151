/*
 * An abstract base for insert items that holds an EditionContext and serializes the item into an
 * ObjectNode. GetData writes the "$typeId" key from TypeId first. It then lets the subclass add
 * its own fields through GetModelData.
 */
using System.Xml;
using Forms.Module.Contracts;
using System.Collections.Generic;
using System;

namespace Forms.Module.Common.Insert
{
    public abstract class InsertItemBase
    {
        readonly EditionContext m_context;

        protected abstract void GetModelData(ObjectNode data);

        public abstract object GetFieldValue(string fieldName);

        public abstract string Type { get; }

        public abstract string TypeId { get; }

        public abstract void GetPracticianIds(HashSet<int> ids);

        /// <summary>
        /// Both constructors store only the context; reading the XmlElement or ObjectNode is left
        /// to subclasses.
        /// </summary>
        public InsertItemBase(EditionContext context, XmlElement insertElement)
        {
            m_context = context;
        }

        public InsertItemBase(EditionContext context, ObjectNode data)
        {
            m_context = context;
        }

        public EditionContext Context
        {
            get { return m_context; }
        }

        public ObjectNode GetData()
        {
            var n = new ObjectNode();
            n.Add("$typeId", TypeId);
            GetModelData(n);
            return n;
        }
    }
}
