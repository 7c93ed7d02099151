/*
 * Describes one sort key for a query. The abstract base carries only the direction, and each
 * sealed subclass adds the field to sort on: a model field together with its model, a form item
 * field or a letter item field. A list of sort keys can mix the three kinds, and the runtime type
 * of each entry tells which field it refers to. All values are set in the constructors and exposed
 * read-only.
 */
using System;

namespace Forms.Module.Contracts.Query
{
    /// <summary>
    /// Classe mère des tris.
    /// </summary>
    [Serializable]
    public abstract class SortedField
    {
        #region Fields

        private readonly Direction m_direction;

        #endregion

        #region Constructors

        /// <summary>
        /// The class is abstract, so this runs only through a subclass constructor's base call.
        /// </summary>
        public SortedField(Direction direction)
        {
            m_direction = direction;
        }

        #endregion

        #region Properties

        /// <summary>
        /// La direction du tri.
        /// </summary>
        public Direction Direction
        {
            get { return m_direction; }
        }

        #endregion
    }
    /// <summary>
    /// A référence d'un champ de modèle.
    /// </summary>
    [Serializable]
    public sealed class SortedModelField : SortedField
    {
        #region Fields

        private readonly IModel m_model;
        private readonly IModelField m_field;

        #endregion

        #region Constructors

        /// <summary>
        /// Model and field are stored as given, null included, with no check that the field belongs
        /// to the model.
        /// </summary>
        public SortedModelField(IModel model, IModelField field, Direction direction
        )
            : base(direction)
        {
            m_model = model;
            m_field = field;
        }

        #endregion

        #region Properties

        public IModel Model
        {
            get { return m_model; }
        }

        public IModelField Field
        {
            get { return m_field; }
        }

        #endregion

    }
    /// <summary>
    /// A référence d'un champ du type document.
    /// </summary>
    [Serializable]
    public sealed class SortedFormItemField : SortedField
    {
        #region Fields

        private readonly FormItemField m_field;

        #endregion

        #region Constructors

        /// <summary>
        /// The field is stored as given, and the direction goes to the base.
        /// </summary>
        public SortedFormItemField(FormItemField field, Direction direction)
            : base(direction)
        {
            m_field = field;
        }

        #endregion

        #region Properties

        public FormItemField Field
        {
            get { return m_field; }
        }

        #endregion

    }
    /// <summary>
    /// A référence d'un champ des types de document.
    /// </summary>
    [Serializable]
    public sealed class SortedLetterItemField : SortedField
    {
        #region Fields
        private readonly LetterItemField m_field;
        #endregion
        #region Constructors

        /// <summary>
        /// Same shape as the form item sort, but for a letter item field.
        /// </summary>
        public SortedLetterItemField(LetterItemField field, Direction direction)
            : base(direction)
        {
            m_field = field;
        }

        #endregion

        #region Properties

        public LetterItemField Field
        {
            get { return m_field; }
        }

        #endregion
    }
}
