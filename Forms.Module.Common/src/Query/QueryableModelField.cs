/*
 * Stores a model field's Guid and resolves it, each time it is needed, to the ModelField entity in
 * the current edition context's module descriptor; sort keys, a null test and comparison
 * expressions are built from that entity.
 */
using System;
using ModelField = Forms.Module.Common.Entities.ModelField;
using Forms.Module.Contracts.Query;
namespace Forms.Module.Common.Query
{
	public abstract class QueryableModelField
	{
		protected readonly Guid m_id;
		public QueryableModelField(Guid id) { m_id = id; }
		internal Guid Id { get { return m_id; } }
		public static ModelField GetField(Guid id) { return EditionContext.Current.Module.Descriptor.GetEntity<ModelField>(id); }
		/// <summary>
		/// Pairs the field with its ancestor Model, the same pairing the Ascending and Descending
		/// sort keys below pass along.
		/// </summary>
		public static ModelFieldExpression GetExpression(ModelField field) { return new ModelFieldExpression(field.GetAncestor<Entities.Model>(), field); }
		public SortedModelField Ascending { get { ModelField field = GetField(m_id); return new SortedModelField(field.GetAncestor<Entities.Model>(), field, Direction.Ascending); } }
		public SortedModelField Descending { get { ModelField field = GetField(m_id); return new SortedModelField(field.GetAncestor<Entities.Model>(), field, Direction.Descending); } }
		/// <summary>
		/// IsNull is a query equality against a NullExpression, not a C# null check on the field
		/// object.
		/// </summary>
		public Condition IsNull { get { ModelField field = GetField(m_id); return new EqualCondition(GetExpression(field), new NullExpression()); } }
	}
}
