using System.Collections.Generic;
using Forms.Module.Common.Entities;

namespace Forms.Module.Common.Model
{
	/// <summary> F6181 - [Modules] Brancher le module de la nouvelle arborescence sur Signature
    ///             F6220 - accélérer le versioning et l'instanciation en remplaçant les types Insert par des strings
    ///             F6249 - Implémentation de l'API pour l'accès en lecture / écriture aux champs simples </summary> 
    public abstract class MultipleInsertModelFieldEditor : ModelFieldEditorBase
    {
        /// <summary> F6220 - accélérer le versioning et l'instanciation en remplaçant les types Insert par des strings : 
        ///             Cette classe MultipleInsertModelFieldEditor a 2 nouvelles méthodes IndexOf et Count qui 
        ///             permettent de supprimer les fonctions GetInsertIndex, GetInsertCount et GetInsertItems 
        ///             équivalentes dans les spécialisations de RuleContext </summary> 
        public MultipleInsertModelFieldEditor(ModelEditorBase editor)
            : base(editor)
        {
        }

        /// <summary>
        /// Position of item among InternalItems; the result for an item that is not present depends
        /// on the implementation.
        /// </summary>
        internal abstract int IndexOf(ModelEditorBase item);

        internal abstract IEnumerable<ModelEditorBase> InternalItems
        {
            get;
        }

        internal abstract int Count
        {
            get;
        }
    }
}
