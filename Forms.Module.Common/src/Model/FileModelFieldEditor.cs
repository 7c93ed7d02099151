/*
 * Holds an editable file field whose value is a Guid identifier or null. Init always starts it
 * empty, with no default expression, and validation adds nothing. The value comes in through
 * SetData, FromXml and Value, and goes out through GetData and ToXml. GetFileIdentifiers adds it
 * to a set passed in by the caller, and CanContainsFile answers true for this field type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Forms.Module.Common.Entities;
using Forms.Module.Contracts;
using System.Xml;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
	/// <summary>
	/// Contrôleur représentant un champ fichier sur une fiche d'édition.
	/// </summary>
	public sealed class FileModelFieldEditor : ModelFieldEditorBase
	{
		private readonly FileModelField m_descriptor;
		private Guid? m_value;

        public FileModelFieldEditor(ModelEditorBase editor, FileModelField descriptor)
            : base(editor)
        {
			m_descriptor = descriptor;
        }

		internal override void Init(EditionContext context)
		{
			m_value = null;
		}

		public override object ExpressionValue
		{
			get{ return m_value; }
		}

		public override ModelField Descriptor
		{
			get { return m_descriptor; }
		}

		protected override void InternalValidate()
		{

		}

		/// <summary>
		/// Valeur du champ, qui peut être modifié dans le contrôleur.
		/// </summary>
		public Guid? Value
		{
			get { return m_value; }
			set { m_value = value; }
		}

		internal override void ResetFieldValues(bool resetMultipleInsertion)
		{
			m_value = null;
		}

		public override ObjectNode GetData()
		{
			var result = new ObjectNode();
			// The N format gives 32 hexadecimal digits with no hyphens or braces; an empty field
			// sends a null node instead.
			if (m_value.HasValue) result.Add("value", new StringNode(m_value.Value.ToString("N")));
			else result.Add("value", NullNode.Instance);
			result.Add("errors", GetValidationErrors());
			return result;
		}

		public override void SetData(ObjectNode data)
		{
			m_value = data.GetGuid("value");
		}

		public override void ToXml(XmlWriter writer, bool ignorePracticians)
		{
			Convention.WriteNullableGuid(writer, m_descriptor.FilteredName, m_value);
		}

		public override void FromXml(XmlElement element)
		{
			m_value = Convention.ReadNullableGuid(element);
		}

		internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
		{
		}

		internal override void GetFileIdentifiers(HashSet<Guid> ids)
		{
			// The set is passed in and filled, so an identifier already present from earlier calls
			// is not added twice. An empty field adds nothing.
			if (m_value.HasValue && !ids.Contains(m_value.Value)) ids.Add(m_value.Value);
		}

		internal override bool CanContainsFile
		{
			get { return true; }
		}

	}
}
