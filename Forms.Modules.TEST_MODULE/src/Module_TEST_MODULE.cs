/*
 * Registers the module's factories: given a model, form, letter, insert element or nomenclature
 * identified by Guid, each method returns the matching concrete class, or null for an id it does
 * not know. A single shared instance, reachable through Instance, serves all calls, and ATCD uses
 * it to build its incl_antecedents items. The ids tie the pieces together: the ATCD model id
 * yields Model_ATCD, the ATCD entity id yields the ATCD form item, and the inclusion model id
 * yields both Model_incl_antecedents and incl_antecedents.
 */
using Forms.Module.Common;
using Forms.Module.Common.Entities;
using Forms.Module.Common.Form;
using Forms.Module.Common.Insert;
using Forms.Module.Common.Letter;
using Forms.Module.Common.Model;
using Forms.Module.Common.Module;
using Forms.Module.Common.Nomenclature;
using Forms.Module.Contracts;
using NomenclatureItem = Forms.Module.Contracts.NomenclatureItem;
using Forms.Modules.TEST_MODULE.Antecedents;
using Forms.Modules.TEST_MODULE.Antecedents.Inclusions;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;

namespace Forms.Modules.TEST_MODULE
{
    public class Module_TEST_MODULE : ModuleDescriptorBase
    {
        /// <summary>
        /// Created once when the class is first used; the private constructor stops other code from
        /// making a second instance.
        /// </summary>
        private static readonly Module_TEST_MODULE s_instance = new Module_TEST_MODULE();

        private Module_TEST_MODULE()
        {
        }

        public static Module_TEST_MODULE Instance => s_instance;

        public override System.DateTime BuildDate => m_buildDate;

        /// <summary>
        /// Fixed value built from a tick count and returned by BuildDate; it does not change at run
        /// time.
        /// </summary>
        private readonly System.DateTime m_buildDate = new System.DateTime(637947085831943965L);

        #region factory methods
        public override ModelEditorBase CreateModelEditor(EditionContext context, Model model)
        {
            // The "N" format gives 32 lowercase hex digits without hyphens, the form the case
            // labels use.
            switch (model.Id.ToString("N"))
            {
                case "3a2f39bfcecb4d8ebbeead45fcc8a932":
                    return new Model_ATCD(context);
                case "7d9babb2120142ed82e366b335c184ec":
                    return new Forms.Modules.TEST_MODULE.Antecedents.Inclusions.Model_incl_antecedents(context);
            }
            return null;
        }

        public override FormItemBase CreateFormItem(EditionContext context, Form form, FormItem formItem)
        {
            switch (form.Id.ToString("N"))
            {
                case "342df8a3ea7c44caa752d42c8f76ef5d":
                    return new Forms.Modules.TEST_MODULE.Antecedents.ATCD(context, formItem);
            }
            return null;
        }


        /// <summary>
        /// No letter ids are handled, so this returns null for any letter.
        /// </summary>
        public override LetterItemBase CreateLetterItem(EditionContext context, Letter letter, LetterItem letterItem)
        {
            switch (letter.Id.ToString("N"))
            {
            }
            return null;
        }


        public override InsertItemBase CreateInsertItem(EditionContext context, XmlElement insertElement, List<Type> insertTypes)
        {
            // A model_id attribute on the element takes precedence; only without one are the given
            // types searched for a name equal to the element's local name, and that type's ModelId
            // attribute supplies the id. The attribute value is compared exactly as written, so
            // only the lowercase 32-digit form matches.
            string modelId = null;
            if (insertElement.HasAttribute("model_id"))
                modelId = insertElement.Attributes["model_id"].Value;
            else
            {
                foreach (Type type in insertTypes)
                {
                    if (type.Name == insertElement.LocalName)
                    {
                        ModelId att = (ModelId)Attribute.GetCustomAttribute(type, typeof(ModelId));
                        modelId = att.Id.ToString("N");
                        break;
                    }
                }
            }
            // With no attribute and no type of matching name, the result is null.
            if (string.IsNullOrEmpty(modelId))
                return null;
            switch (modelId)
            {
                case "7d9babb2120142ed82e366b335c184ec":
                    return new Forms.Modules.TEST_MODULE.Antecedents.Inclusions.incl_antecedents(context, insertElement);
            }
            return null;
        }

        public override InsertItemBase CreateInsertItemFromNode(EditionContext context, ObjectNode data)
        {
            // Data without a $typeId entry, or with an unknown one, gives null; the entry is read
            // as a StringNode.
            if (data["$typeId"] != null)
            {
                switch (((StringNode)data["$typeId"]).Value)
                {
                    case "7d9babb2120142ed82e366b335c184ec":
                        return new Forms.Modules.TEST_MODULE.Antecedents.Inclusions.incl_antecedents(context, data);
                }
            }
            return null;
        }



        public override NomenclatureItemBase CreateNomenclatureItem(EditionContext context, Nomenclature nomenclature, NomenclatureItem item)
        {
            // No nomenclature ids are handled, so each of the three nomenclature factories returns
            // null for any input.
            switch (nomenclature.Id.ToString())
            {
            }

            return null;
        }


        public override NomenclatureItemBase CreateNomenclatureItem(EditionContext context, Nomenclature nomenclature, NomenclatureHierarchie hierarchie)
        {
            switch (nomenclature.Id.ToString())
            {
            }

            return null;
        }

        public override NomenclatureItemBase CreateNomenclatureItemFromNode(EditionContext context, Nomenclature nomenclature, ObjectNode data)
        {
            switch (nomenclature.Id.ToString())
            {

            }

            return null;
        }

        #endregion
    }
}
