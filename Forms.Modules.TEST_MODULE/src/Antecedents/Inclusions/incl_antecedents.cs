/*
 * Holds one antecedent entry as an immutable data object. Its five values (a nullable integer id
 * and four strings) are read once in a constructor, from either an XML insert element or an
 * ObjectNode, and after that are only read back. GetModelData writes them into an ObjectNode using
 * the same per-field value shape that the ObjectNode constructor reads, and GetFieldValue returns
 * them by name. The static query fields carry the same field Guids the editor model binds to.
 * TypeId equals the model Guid that ModelBase_ATCD checks before turning an item into an editor
 * model.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using Forms.Module.Common;
using Forms.Module.Common.Insert;
using Forms.Module.Common.Query;

using Forms.Module.Contracts;


namespace Forms.Modules.TEST_MODULE.Antecedents.Inclusions
{
    /// <summary>
    /// Implementation class for included entity "incl_antecedents" (generated).
    /// </summary>
    [EntityId("c16ae63087ff42a9a026bee897f89c1b")]
    [ModelId("7d9babb2120142ed82e366b335c184ec")]
    public class incl_antecedents : InsertItemBase
    {
        #region QUERY MODEL FIELDS
        /// <summary>
        /// These descriptors are shared by all instances. The Guid strings here contain hyphens but
        /// denote the same values as the unhyphenated ones in ModelBase_incl_antecedents.
        /// </summary>
        private static readonly IntegerModelField m_id_field = new IntegerModelField(new Guid("ac23eea6-8c5e-4f26-9289-ea7b4f450c77"));
        private static readonly StringModelField m_date_antecedent_field = new StringModelField(new Guid("061a5cf7-e44b-40d3-b18e-0e9fe56befc4"));
        private static readonly StringModelField m_type_antecedent_field = new StringModelField(new Guid("7f22968a-d2cd-4dae-8232-8914d0b7763b"));
        private static readonly StringModelField m_libelle_antecedent_field = new StringModelField(new Guid("678afe87-aa6c-481a-9a81-0f465c7c4a38"));
        private static readonly StringModelField m_commentaire_antecedent_field = new StringModelField(new Guid("67892a81-56cf-4a51-8a0e-c3f5201f131b"));
        #endregion

        #region PROPERTIES
        public int? id { get { return m_id; } }
        public string date_antecedent { get { return m_date_antecedent; } }
        public string type_antecedent { get { return m_type_antecedent; } }
        public string libelle_antecedent { get { return m_libelle_antecedent; } }
        public string commentaire_antecedent { get { return m_commentaire_antecedent; } }
        #endregion

        #region BUSINESS FIELDS
        /// <summary>
        /// Assigned only in the constructors. A field absent from the input stays null.
        /// </summary>
        private readonly int? m_id;
        private readonly string m_date_antecedent;
        private readonly string m_type_antecedent;
        private readonly string m_libelle_antecedent;
        private readonly string m_commentaire_antecedent;
        #endregion

        #region QUERY FIELDS

        public static IntegerModelField id_field { get { return m_id_field; } }
        public static StringModelField date_antecedent_field { get { return m_date_antecedent_field; } }
        public static StringModelField type_antecedent_field { get { return m_type_antecedent_field; } }
        public static StringModelField libelle_antecedent_field { get { return m_libelle_antecedent_field; } }
        public static StringModelField commentaire_antecedent_field { get { return m_commentaire_antecedent_field; } }
        #endregion

        #region TYPE
        public override string Type { get { return "incl_antecedents"; } }
        /// <summary>
        /// ModelBase_ATCD compares this as a plain string, so it must keep this exact unhyphenated
        /// lowercase form.
        /// </summary>
        public override string TypeId { get { return "7d9babb2120142ed82e366b335c184ec"; } }
        #endregion

        #region CONSTRUCTORS
        public incl_antecedents(EditionContext context, XmlElement insertElement) : base(context, insertElement)
        {
            // The XmlElement indexer returns the first child element with that name, or null. A
            // missing child therefore leaves the field null, while a present but empty child is
            // still passed to Convention to read.
            if(insertElement["id"] != null)
            {
				m_id = Convention.ReadNullableInteger(insertElement["id"]);
            }
            if(insertElement["date_antecedent"] != null)
            {
				m_date_antecedent = Convention.ReadString(insertElement["date_antecedent"]);
            }
            if(insertElement["type_antecedent"] != null)
            {
				m_type_antecedent = Convention.ReadString(insertElement["type_antecedent"]);
            }
            if(insertElement["libelle_antecedent"] != null)
            {
				m_libelle_antecedent = Convention.ReadString(insertElement["libelle_antecedent"]);
            }
            if(insertElement["commentaire_antecedent"] != null)
            {
				m_commentaire_antecedent = Convention.ReadString(insertElement["commentaire_antecedent"]);
            }
        }
        public incl_antecedents(EditionContext context, ObjectNode data) : base(context, data)
        {
            // A null node yields an object with every field null. An entry is read only when it is
            // itself an ObjectNode, so a missing entry or a bare value is skipped and its field
            // stays null.
            if(data != null)
            {
                if(data["id"] is ObjectNode)
			    {
				    // The number comes from the nested value key. For example, { "id": { "value":
				    // 12 } } gives m_id = 12.
				    this.m_id = (int?)((ObjectNode)data["id"]).GetNumber("value");
			    }
                if(data["date_antecedent"] is ObjectNode)
			    {
				    this.m_date_antecedent = ((ObjectNode)data["date_antecedent"]).GetString("value");
			    }
                if(data["type_antecedent"] is ObjectNode)
			    {
				    this.m_type_antecedent = ((ObjectNode)data["type_antecedent"]).GetString("value");
			    }
                if(data["libelle_antecedent"] is ObjectNode)
			    {
				    this.m_libelle_antecedent = ((ObjectNode)data["libelle_antecedent"]).GetString("value");
			    }
                if(data["commentaire_antecedent"] is ObjectNode)
			    {
				    this.m_commentaire_antecedent = ((ObjectNode)data["commentaire_antecedent"]).GetString("value");
			    }
            }
        }
        #endregion
        #region METHODS
        /// <summary>
        /// Every field is written, null ones included, each wrapped in its own node: id 12 becomes
        /// { "id": { "value": 12 } }. The ObjectNode constructor reads this shape back, so the two
        /// round-trip.
        /// </summary>
        protected override void GetModelData(ObjectNode data)
        {
            ObjectNode id = new ObjectNode();
            id.Add("value", this.m_id);
            data.Add("id", id);
            ObjectNode date_antecedent = new ObjectNode();
            date_antecedent.Add("value", this.m_date_antecedent);
            data.Add("date_antecedent", date_antecedent);
            ObjectNode type_antecedent = new ObjectNode();
            type_antecedent.Add("value", this.m_type_antecedent);
            data.Add("type_antecedent", type_antecedent);
            ObjectNode libelle_antecedent = new ObjectNode();
            libelle_antecedent.Add("value", this.m_libelle_antecedent);
            data.Add("libelle_antecedent", libelle_antecedent);
            ObjectNode commentaire_antecedent = new ObjectNode();
            commentaire_antecedent.Add("value", this.m_commentaire_antecedent);
            data.Add("commentaire_antecedent", commentaire_antecedent);
        }
        
        /// <summary>
        /// Returns null both for an unknown name and for a known field that was never set, so
        /// callers cannot tell the two apart from the result alone.
        /// </summary>
        public override object GetFieldValue(string fieldName)
        {
            switch(fieldName)
            {
                case "id": return m_id;
                case "date_antecedent": return m_date_antecedent;
                case "type_antecedent": return m_type_antecedent;
                case "libelle_antecedent": return m_libelle_antecedent;
                case "commentaire_antecedent": return m_commentaire_antecedent;
            }
            return null;
        }
        
        /// <summary>
        /// Leaves the set unchanged.
        /// </summary>
        public override void GetPracticianIds(HashSet<int> ids)
        {
        }
        #endregion
    }
}
