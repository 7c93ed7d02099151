/*
 * Defines the editor-side model for one antecedent entry. The constructor binds five field editors
 * (an integer id and four strings) to entity descriptors that it looks up by Guid in the current
 * module. The editors are then filled from an incl_antecedents data object, either in place or
 * through a factory that builds a new Model_incl_antecedents. Fields and GetField expose the same
 * five editors, by enumeration and by name, to the ModelEditorBase machinery.
 * Model_incl_antecedents is the concrete class that the factory and the ATCD model's
 * multiple-insert list instantiate.
 */
using System;
using System.Collections.Generic;

using Forms.Module.Common;
using Forms.Module.Common.Entities;
using Forms.Module.Common.Query;
using Forms.Module.Common.Model;
using Forms.Module.Common.Insert;

using Forms.Module.Contracts;
using StringModelField = Forms.Module.Common.Entities.StringModelField;
using IntegerModelField = Forms.Module.Common.Entities.IntegerModelField;

namespace Forms.Modules.TEST_MODULE.Antecedents.Inclusions
{
    /// <summary>
    /// Base class for model "incl_antecedents" (generated).
    /// </summary>
    public abstract class ModelBase_incl_antecedents : ModelEditorBase
    {
        #region PRIVATE FIELDS
        /// <summary>
        /// Each editor is created once in the constructor and never reassigned. The public
        /// properties below return these same instances, so callers change values through them
        /// rather than replacing them.
        /// </summary>
        private readonly IntegerModelFieldEditor m_id;
        private readonly StringModelFieldEditor m_date_antecedent;
        private readonly StringModelFieldEditor m_type_antecedent;
        private readonly StringModelFieldEditor m_libelle_antecedent;
        private readonly StringModelFieldEditor m_commentaire_antecedent;
        #endregion

        #region EDITOR FIELDS
        public IntegerModelFieldEditor id { get { return m_id; } }
        public StringModelFieldEditor date_antecedent { get { return m_date_antecedent; } }
        public StringModelFieldEditor type_antecedent { get { return m_type_antecedent; } }
        public StringModelFieldEditor libelle_antecedent { get { return m_libelle_antecedent; } }
        public StringModelFieldEditor commentaire_antecedent { get { return m_commentaire_antecedent; } }
        #endregion

        #region FIELDS
        /// <summary>
        /// Yields the editors in a fixed order (id first, comment last) on each enumeration. When a
        /// field is added, this list must stay in step with GetField and the constructor.
        /// </summary>
        public sealed override IEnumerable<ModelFieldEditorBase> Fields
        {
            get
            {
                yield return m_id;
                yield return m_date_antecedent;
                yield return m_type_antecedent;
                yield return m_libelle_antecedent;
                yield return m_commentaire_antecedent;
            }
        }
        #endregion

        /// <summary>
        /// Descriptors are resolved through EditionContext.Current rather than the context
        /// argument, so a current edition context with a loaded module must exist before
        /// construction. The model Guid matches the ModelId and TypeId carried by incl_antecedents.
        /// </summary>
        public ModelBase_incl_antecedents(EditionContext context) : base(context, EditionContext.Current.Module.Descriptor.GetEntity<Model>(new Guid("7d9babb2120142ed82e366b335c184ec")))
        {
            m_id = new IntegerModelFieldEditor(this, EditionContext.Current.Module.Descriptor.GetEntity<IntegerModelField>(new Guid("ac23eea68c5e4f269289ea7b4f450c77")));
            m_date_antecedent = new StringModelFieldEditor(this, EditionContext.Current.Module.Descriptor.GetEntity<StringModelField>(new Guid("061a5cf7e44b40d3b18e0e9fe56befc4")));
            m_type_antecedent = new StringModelFieldEditor(this, EditionContext.Current.Module.Descriptor.GetEntity<StringModelField>(new Guid("7f22968ad2cd4dae82328914d0b7763b")));
            m_libelle_antecedent = new StringModelFieldEditor(this, EditionContext.Current.Module.Descriptor.GetEntity<StringModelField>(new Guid("678afe87aa6c481a9a810f465c7c4a38")));
            m_commentaire_antecedent = new StringModelFieldEditor(this, EditionContext.Current.Module.Descriptor.GetEntity<StringModelField>(new Guid("67892a8156cf4a518a0ec3f5201f131b")));
        }


        #region CREATION AND FILLING
        /// <summary>
        /// Overwrites the five editor values in place with the data object's values, nulls
        /// included. data must not be null, since each line dereferences it.
        /// </summary>
        public void FillModelFromData(incl_antecedents data)
        {
            id.Value = data.id;
            date_antecedent.Value = data.date_antecedent;
            type_antecedent.Value = data.type_antecedent;
            libelle_antecedent.Value = data.libelle_antecedent;
            commentaire_antecedent.Value = data.commentaire_antecedent;
        }
        
        public static Model_incl_antecedents CreateModelFromData(EditionContext context, incl_antecedents data)
        {
            // Nested initializers such as id = { Value = ... } set Value on the editors the
            // constructor already created. They do not assign new editors, which the getter-only
            // properties would not allow.
            return new Model_incl_antecedents(context)
            {
                id = { Value = data.id },
                date_antecedent = { Value = data.date_antecedent },
                type_antecedent = { Value = data.type_antecedent },
                libelle_antecedent = { Value = data.libelle_antecedent },
                commentaire_antecedent = { Value = data.commentaire_antecedent },
            };
        }
        #endregion CREATION AND FILLING
        
        #region REFLECTION
        /// <summary>
        /// Name matching is exact and case-sensitive. Any other name, including null, yields null.
        /// </summary>
        public sealed override ModelFieldEditorBase GetField(string name)
        {
            switch (name)
            {
                case "id": return m_id;
                case "date_antecedent": return m_date_antecedent;
                case "type_antecedent": return m_type_antecedent;
                case "libelle_antecedent": return m_libelle_antecedent;
                case "commentaire_antecedent": return m_commentaire_antecedent;
            }
            return null;
        }
        #endregion REFLECTION
        #region METHODS
        /// <summary>
        /// This model defines no remote functions, so every name is accepted and nothing happens.
        /// </summary>
        public sealed override void CallRemoteFunction(IExecutionContext context, string name, ObjectNode parameters)
        {
        }
        #endregion
    }

    /// <summary>
    /// Implementation class for model "incl_antecedents".
    /// </summary>
    public class Model_incl_antecedents : ModelBase_incl_antecedents
    {
        #region CONSTRUCTOR

        public Model_incl_antecedents(EditionContext context) : base(context)
        {

        }

        #endregion

    }
}
