/*
 * Reads a stored form item's XML content into read-only values for the antecedents form: an
 * optional list of incl_antecedents insert items and four optional strings. The constructor does
 * all the parsing once, and the instance properties then only hand back what it read. The static
 * *_field properties expose fixed field identifiers for the four strings, with none for the list.
 * Module_TEST_MODULE.CreateFormItem builds this class when the form id matches the EntityId on the
 * class.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Forms.Module.Contracts;
using Forms.Module.Common;
using Forms.Module.Common.Module;
using Forms.Module.Common.Form;
using Forms.Module.Common.Query;
using Forms.Module.Common.Model;
using Forms.Module.Common.Entities;
using Forms.Module.Common.Insert;
using Forms.Module.Common.Nomenclature;
using Forms.Module.Common.Letter;
using Forms.Modules.TEST_MODULE.Antecedents.Inclusions;
using StringModelField = Forms.Module.Common.Query.StringModelField;

namespace Forms.Modules.TEST_MODULE.Antecedents
{
    // ModelId : 3a2f39bfcecb4d8ebbeead45fcc8a932
    [ModelId("3a2f39bfcecb4d8ebbeead45fcc8a932")]
    [EntityId("342df8a3ea7c44caa752d42c8f76ef5d")]
    public class ATCD : FormItemBase
    {

        #region Fields

        /// <summary>
        /// Each of these identifiers is created once from a fixed Guid and shared by all instances;
        /// the Metadata properties below return them.
        /// </summary>
        private static readonly StringModelField m_erreur_recup_antecedent_field = new StringModelField(new Guid("0ede027f-351a-4bc5-9c4d-8380789d1764"));
        private static readonly StringModelField m_uniqueId_field = new StringModelField(new Guid("def84040-268e-486f-9028-adc5c1ba47ab"));
        private static readonly StringModelField m_folder_field = new StringModelField(new Guid("8f8d246c-48d8-45f7-8b78-96dc039ec26c"));
        private static readonly StringModelField m_actd_import_field = new StringModelField(new Guid("81b2cbaa-92e4-45e0-8500-d8552cb3b327"));
        /// <summary>
        /// Null when the content is empty or has no non-empty antecedents element, so callers must
        /// check for null before enumerating.
        /// </summary>
        private readonly IEnumerable<incl_antecedents> m_antecedents;
        private readonly string m_erreur_recup_antecedent;
        private readonly string m_uniqueId;
        private readonly string m_folder;
        private readonly string m_actd_import;

        #endregion




        #region Constuctors

        /// <summary>
        /// If formItem.ContentAsXml is null or empty the constructor returns early and every
        /// property stays null; malformed XML makes XmlDocument.LoadXml throw an XmlException out
        /// of the constructor.
        /// </summary>
        public ATCD(EditionContext context, FormItem formItem)
            : base(context, formItem)
        {
            XmlDocument xml = new XmlDocument();
            if (string.IsNullOrEmpty(formItem.ContentAsXml))
                return;

            xml.LoadXml(formItem.ContentAsXml);

            // The type list matches what CreateInsertItem in Module_TEST_MODULE accepts: when a
            // child element has no model_id attribute, its local name is compared with
            // incl_antecedents to find the model id.
            if (xml.DocumentElement["antecedents"] != null && !string.IsNullOrEmpty(xml.DocumentElement["antecedents"].InnerText))
                m_antecedents = Module_TEST_MODULE.Instance.CreateInsertItems<incl_antecedents>(context, xml.DocumentElement["antecedents"], new List<Type> { typeof(incl_antecedents) });

            // An element that is missing or has empty InnerText leaves the field null, never an
            // empty string; the same holds for the three strings below.
            if (xml.DocumentElement["erreur_recup_antecedent"] != null && !string.IsNullOrEmpty(xml.DocumentElement["erreur_recup_antecedent"].InnerText))
                m_erreur_recup_antecedent = Convention.ReadString(xml.DocumentElement["erreur_recup_antecedent"]);

            if (xml.DocumentElement["uniqueId"] != null && !string.IsNullOrEmpty(xml.DocumentElement["uniqueId"].InnerText))
                m_uniqueId = Convention.ReadString(xml.DocumentElement["uniqueId"]);

            if (xml.DocumentElement["folder"] != null && !string.IsNullOrEmpty(xml.DocumentElement["folder"].InnerText))
                m_folder = Convention.ReadString(xml.DocumentElement["folder"]);

            if (xml.DocumentElement["actd_import"] != null && !string.IsNullOrEmpty(xml.DocumentElement["actd_import"].InnerText))
                m_actd_import = Convention.ReadString(xml.DocumentElement["actd_import"]);
        }

        #endregion




        #region Public Properties

        /// <summary>
        /// Returns null rather than an empty sequence when the content had no antecedents.
        /// </summary>
        public IEnumerable<incl_antecedents> antecedents { get { return m_antecedents; } }
        public string erreur_recup_antecedent { get { return m_erreur_recup_antecedent; } }
        public string uniqueId { get { return m_uniqueId; } }
        public string folder { get { return m_folder; } }
        public string actd_import { get { return m_actd_import; } }

        #endregion




        #region Metadata

        /// <summary>
        /// Static identifiers of the four string fields; every call returns the same instance.
        /// </summary>
        public static StringModelField erreur_recup_antecedent_field { get { return m_erreur_recup_antecedent_field; } }
        public static StringModelField uniqueId_field { get { return m_uniqueId_field; } }
        public static StringModelField folder_field { get { return m_folder_field; } }
        public static StringModelField actd_import_field { get { return m_actd_import_field; } }

        #endregion
    }
}
