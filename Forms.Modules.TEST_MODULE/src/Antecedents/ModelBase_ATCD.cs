/*
 * Defines the editor-side model for an ATCD form: a multiple-insert list of antecedent sub-models
 * plus four string fields, all bound by Guid to descriptors of the current module. The fill and
 * factory methods copy an ATCD data object into the editors, turning each incl_antecedents item
 * into a Model_incl_antecedents through that class's own factory. CallRemoteFunction routes remote
 * calls by name to two abstract operations, which a concrete subclass must provide, and passes
 * them arguments read from an ObjectNode.
 */
using System;
using System.Collections.Generic;

using Forms.Module.Common;
using Forms.Module.Common.Entities;
using Forms.Module.Common.Query;
using Forms.Module.Common.Model;
using Forms.Module.Common.Insert;

using Forms.Modules.TEST_MODULE.Antecedents.Inclusions;
using Forms.Module.Contracts;
using StringModelField = Forms.Module.Common.Entities.StringModelField;

namespace Forms.Modules.TEST_MODULE.Antecedents
{
    /// <summary>
    /// Base class for model "ATCD" (generated).
    /// </summary>
    public abstract class ModelBase_ATCD : ModelEditorBase
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Holds a list of Model_incl_antecedents editors in Items. This is the only collection
        /// field; the other four hold single strings.
        /// </summary>
        private readonly MultipleInsertModelFieldEditor<Model_incl_antecedents> m_antecedents;
        private readonly StringModelFieldEditor m_erreur_recup_antecedent;
        private readonly StringModelFieldEditor m_uniqueId;
        private readonly StringModelFieldEditor m_folder;
        private readonly StringModelFieldEditor m_actd_import;
        #endregion

        #region EDITOR FIELDS
        public MultipleInsertModelFieldEditor<Model_incl_antecedents> antecedents { get { return m_antecedents; } }
        public StringModelFieldEditor erreur_recup_antecedent { get { return m_erreur_recup_antecedent; } }
        public StringModelFieldEditor uniqueId { get { return m_uniqueId; } }
        public StringModelFieldEditor folder { get { return m_folder; } }
        public StringModelFieldEditor actd_import { get { return m_actd_import; } }
        #endregion

        #region FIELDS
        /// <summary>
        /// Yields the fields in a fixed order with the list first. Keep this in step with GetField
        /// and the constructor.
        /// </summary>
        public sealed override IEnumerable<ModelFieldEditorBase> Fields
        {
            get
            {
                yield return m_antecedents;
                yield return m_erreur_recup_antecedent;
                yield return m_uniqueId;
                yield return m_folder;
                yield return m_actd_import;
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Both are reached only through CallRemoteFunction, which supplies their string arguments
        /// from the call's parameters node. A concrete subclass implements them.
        /// </summary>
        protected abstract void OuvrirATCDDistant(IExecutionContext context, string param_folder, string param_inclusion_cible);
        protected abstract void ExportATCD(IExecutionContext context, string PARAMETERS);
        #endregion

        /// <summary>
        /// As in the antecedent model, descriptors come from EditionContext.Current, not from the
        /// context argument.
        /// </summary>
        public ModelBase_ATCD(EditionContext context) : base(context, EditionContext.Current.Module.Descriptor.GetEntity<Model>(new Guid("3a2f39bfcecb4d8ebbeead45fcc8a932")))
        {
            m_antecedents = new MultipleInsertModelFieldEditor<Model_incl_antecedents>(this, EditionContext.Current.Module.Descriptor.GetEntity<MultipleInsertModelField>(new Guid("9de2c361a1e446c7a2fc7bed82bc8823")));
            m_erreur_recup_antecedent = new StringModelFieldEditor(this, EditionContext.Current.Module.Descriptor.GetEntity<StringModelField>(new Guid("0ede027f351a4bc59c4d8380789d1764")));
            m_uniqueId = new StringModelFieldEditor(this, EditionContext.Current.Module.Descriptor.GetEntity<StringModelField>(new Guid("def84040268e486f9028adc5c1ba47ab")));
            m_folder = new StringModelFieldEditor(this, EditionContext.Current.Module.Descriptor.GetEntity<StringModelField>(new Guid("8f8d246c48d845f78b7896dc039ec26c")));
            m_actd_import = new StringModelFieldEditor(this, EditionContext.Current.Module.Descriptor.GetEntity<StringModelField>(new Guid("81b2cbaa92e445e08500d8552cb3b327")));
        }


        #region CREATION AND FILLING
        public void FillModelFromData(ATCD data)
        {
            // Items are appended without clearing the list first. Filling a model that already has
            // antecedents keeps the old ones and adds the new ones after them.
            if(data.antecedents != null)
            {
                foreach(incl_antecedents item in data.antecedents)
			    {
                    // Null entries are skipped, as are entries whose TypeId differs from the
                    // antecedent model Guid. For example, a list of three items with one null
                    // yields two editors.
                    if (item != null && item.TypeId == "7d9babb2120142ed82e366b335c184ec")
			        {
					    // Uses this model's EditionContext property, whereas CreateModelFromData
					    // passes its context argument.
					    antecedents.Items.Add(ModelBase_incl_antecedents.CreateModelFromData(EditionContext, item));
				    }
			    }
            }
            erreur_recup_antecedent.Value = data.erreur_recup_antecedent;
            uniqueId.Value = data.uniqueId;
            folder.Value = data.folder;
            actd_import.Value = data.actd_import;
        }
        
        /// <summary>
        /// Builds a new model, so unlike FillModelFromData the antecedent list starts empty and
        /// ends up holding exactly the accepted items.
        /// </summary>
        public static Model_ATCD CreateModelFromData(EditionContext context, ATCD data)
        {
            Model_ATCD newModel = new Model_ATCD(context);
            if(data.antecedents != null)
            {
                foreach(incl_antecedents item in data.antecedents)
			    {
                    if (item != null && item.TypeId == "7d9babb2120142ed82e366b335c184ec")
			        {
					    newModel.antecedents.Items.Add(ModelBase_incl_antecedents.CreateModelFromData(context, item));
				    }
			    }
            }
            newModel.erreur_recup_antecedent.Value = data.erreur_recup_antecedent;
            newModel.uniqueId.Value = data.uniqueId;
            newModel.folder.Value = data.folder;
            newModel.actd_import.Value = data.actd_import;
            return newModel;
        }
        #endregion CREATION AND FILLING
        
        #region REFLECTION
        public sealed override ModelFieldEditorBase GetField(string name)
        {
            switch (name)
            {
                case "antecedents": return m_antecedents;
                case "erreur_recup_antecedent": return m_erreur_recup_antecedent;
                case "uniqueId": return m_uniqueId;
                case "folder": return m_folder;
                case "actd_import": return m_actd_import;
            }
            return null;
        }
        #endregion REFLECTION
        #region METHODS
        /// <summary>
        /// Names are matched exactly, and any other name is ignored. Each argument is looked up by
        /// its own key in the parameters node.
        /// </summary>
        public sealed override void CallRemoteFunction(IExecutionContext context, string name, ObjectNode parameters)
        {
            switch(name)
            {
                case "OuvrirATCDDistant":
                    this.OuvrirATCDDistant(context, parameters.GetString("param_folder"), parameters.GetString("param_inclusion_cible"));
                    break;
                case "ExportATCD":
                    this.ExportATCD(context, parameters.GetString("PARAMETERS"));
                    break;
            }
        }
        #endregion
    }
}
