/*
 * Renders a grid bound to a multiple-insert model field: the inserted items become rows, and the
 * DataGridColumnElement children become columns. ReadData loads the columns, pagination settings
 * and header alignment, and SetParent makes the grid each column's parent. The HTML path writes an
 * fm-data-grid element with one fm-grid-column per column. Each column carries sort, group and
 * filter attributes and a Kendo type chosen by the nested switch class. The PDF path builds a
 * printing grid with a header row plus one row per item. Both paths split the width among columns
 * in proportion to their weights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Forms.Module.Common.Model;
using Forms.Printing;

namespace Forms.Module.Common.Entities
{
	public sealed class DataGridElement : SingleValueSourceElement,
		IModelScope
	{
		private DataGridColumnElement[] m_Columns;
		private bool m_Pagination;
		private int m_ItemsPerPage;
		private TextHorizontalAlignment m_HeaderAlignment;

		internal DataGridElement(Dictionary<Guid, Entity> entities, Guid id)
			: base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);
			// Needs ReadData to have run first. Because the fallback is an empty array, a missing
			// Columns entry gives no children instead of null.
			foreach (var column in m_Columns)
				column.SetParent(this);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			m_Columns = Entity.ReadEntities<DataGridColumnElement>(this, entities, element, "Columns", new DataGridColumnElement[0]);
			m_Pagination = Entity.ReadBool(this, entities, element, "Pagination", false);
			// ItemsPerPage is written to the HTML only when Pagination is on.
			m_ItemsPerPage = Entity.ReadInt(this, entities, element, "ItemsPerPage", 10);
			m_HeaderAlignment = Entity.ReadEnum<TextHorizontalAlignment>(this, entities, element, "HeaderAlignment", TextHorizontalAlignment.Left);
			base.ReadData(entities, element);
		}

		public DataGridColumnElement[] Columns
		{
			get { return m_Columns; }
			set { m_Columns = value; }
		}

		public bool Pagination
		{
			get { return m_Pagination; }
			set { m_Pagination = value; }
		}

		public int ItemsPerPage
		{
			get { return m_ItemsPerPage; }
			set { m_ItemsPerPage = value; }
		}

		public TextHorizontalAlignment HeaderAlignment
		{
			get { return m_HeaderAlignment; }
			set { m_HeaderAlignment = value; }
		}

		public override int? DefaultWidth
		{
			get { return 400; }
		}

		public override void Accept(IEntityVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IEntitySwitch<T> s)
		{
			return s.Get(this);
		}

		public override void Accept(IValueSourceElementVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override void Accept(IElementVisitor visitor)
		{
			visitor.Visit(this);
		}

		public override T Accept<T>(IValueSourceElementSwitch<T> s)
		{
			return s.Get(this);
		}

		public override T Accept<T>(IElementSwitch<T> s)
		{
			return s.Get(this);
		}

		public override int GetHeight()
		{
			return 0;
		}

		public Model GetModel()
		{
			// Direct casts: a value that is not a ModelValueSource, or a field that is not a
			// MultipleInsertModelField, throws InvalidCastException. The model comes from the
			// first reference, so at least one reference must exist.
			var mmvs = (ModelValueSource)Value;
			return ((MultipleInsertModelField)mmvs.Field).References[0].Insert.Model;
		}

		protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
		{
			// Any other kind of value source writes nothing.
			var mmvs = Value as ModelValueSource;
			if (mmvs != null)
			{
				var field = mmvs.Field as MultipleInsertModelField;

				writer.WriteStartElement("fm-data-grid");
				// The client binding path is built from the field name, e.g. a field named Lines
				// gives data.model.Lines.items.
				writer.WriteAttributeString("fm-model", String.Format("data.model.{0}.items", field.FilteredName));
				writer.WriteAttributeString("fm-model-lid", field.References[0].Insert.Model.Lid.ToString());
				writer.WriteAttributeString("fm-width", availableWidth.ToString());
				if (Pagination)
				{
					writer.WriteAttributeString("fm-pagination", "true");
					writer.WriteAttributeString("fm-items-per-page", ItemsPerPage.ToString());
				}
				// The enum member name is written, e.g. Left.
				writer.WriteAttributeString("fm-header-alignment", HeaderAlignment.ToString());

				// Width sharing: the total weight and the remaining width shrink column by column,
				// so truncation leftovers go to later columns. Example: availableWidth 102 gives
				// 100 to share; weights 1,1,1 give 33 (100/3), then 33 (67/2), then 34 (34/1),
				// totalling exactly 100. A total weight of zero gives every column zero width.
				var widths = new int[Columns.Length];
				var weight = 0.0;
				foreach (var column in Columns)
					weight += column.Weight;
				var remainingWidth = availableWidth - 2;
				for (var i = 0; i < Columns.Length; i++)
				{
					var column = Columns[i];
					widths[i] = weight > 0 ? (int)(remainingWidth / weight * column.Weight) : 0;
					remainingWidth -= widths[i];
					weight -= column.Weight;
				}

				for (var i = 0; i < Columns.Length; i++)
				{
					var column = Columns[i];
					writer.WriteStartElement("fm-grid-column");
					// Only the French text of the label is emitted.
					writer.WriteAttributeString("fm-label", column.Label != null ? column.Label.French : null);
					writer.WriteAttributeString("fm-width", widths[i].ToString());
					writer.WriteAttributeString("fm-index", i.ToString());

					// Sorting, grouping and filtering attributes need an attached field, so a
					// column without one ignores its flags.
					if (column.AttachedField != null)
					{
						writer.WriteAttributeString("fm-field", column.AttachedField.FilteredName);
						writer.WriteAttributeString("fm-kendo-type", ModelFieldKendoType.Get(column.AttachedField));

						if (column.Sortable)
							writer.WriteAttributeString("fm-sortable", "true");

						if (column.Groupable)
							writer.WriteAttributeString("fm-groupable", "true");

						if (column.Filterable)
						{
							writer.WriteAttributeString("fm-filterable", "true");
							// The free-entry choice applies only to string and computed string
							// fields, and it is written explicitly as true or false.
							if (column.AttachedField is StringModelField ||
								column.AttachedField is ComputedStringModelField)
								writer.WriteAttributeString("fm-filterable-free", column.FreeFilterEntry ? "true" : "false");
						}
					}

					if (column.Content != null)
						column.Content.GenerateHtml(writer, context, view, widths[i], forTouchDevice, true, true);
					// Writes an explicit closing tag, even when the column has no content.
					writer.WriteFullEndElement();
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Classe générant le nom du template kendo pour une ModelField donnée.
		/// </summary>
		private class ModelFieldKendoType : IModelFieldSwitch<string>
		{
			/// <summary>
			/// Double dispatch: the field's Accept calls the Get overload matching its runtime
			/// type, and that overload returns the Kendo type string.
			/// </summary>
			public static string Get(ModelField field)
			{
				return field.Accept<string>(new ModelFieldKendoType());
			}

			/// <summary>
			/// File and multiple-insert fields have no Kendo type and yield null.
			/// </summary>
			public string Get(FileModelField entity)
			{
				return null;
			}

			public string Get(StringModelField entity)
			{
				return "string";
			}

			public string Get(IntegerModelField entity)
			{
				return "number";
			}

			public string Get(RealModelField entity)
			{
				return "number";
			}

			public string Get(DateModelField entity)
			{
				return "date";
			}

			public string Get(DurationModelField entity)
			{
				return "time";
			}

			public string Get(BooleanModelField entity)
			{
				return "boolean";
			}

			public string Get(NomenclatureModelField entity)
			{
				return "nomenclature";
			}
            public string Get(IntegerReferenceModelField entity)
            {
                return "number";
            }
			public string Get(SingleInsertModelField entity)
			{
				return "string";
			}

			public string Get(MultipleInsertModelField entity)
			{
				return null;
			}

			public string Get(ComputedIntegerModelField entity)
			{
				return "number";
			}

			public string Get(ComputedStringModelField entity)
			{
				return "string";
			}

			public string Get(ComputedRealModelField entity)
			{
				return "number";
			}

			public string Get(ComputedDateModelField entity)
			{
				return "date";
			}

			public string Get(ComputedDurationModelField entity)
			{
				return "time";
			}
			public string Get(ComputedBooleanModelField entity)
			{
				return "boolean";
			}

			public string Get(RichTextModelField entity)
			{
				return "string";
			}

			/// <summary>
			/// Timeline and table fields map to item type names rather than primitive types.
			/// </summary>
			public string Get(TimeLineField entity)
			{
				return "TimeLineItem";
			}

			public string Get(TableField entity)
			{
				return "TableItem";
			}
		}

		protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, ModelEditorBase model, int availableWidth)
		{
			var mmvs = Value as ModelValueSource;
			if (mmvs != null)
			{
				var field = mmvs.Field;
				if (field != null)
				{
					// The object casts force a reference comparison between each editor's
					// descriptor and the bound field. First throws InvalidOperationException if no
					// editor matches.
					var modelfield = model.Fields.Where(f => (object)f.Descriptor == (object)field).First();
					if (modelfield is MultipleInsertModelFieldEditor)
					{
						var mmfield = (MultipleInsertModelFieldEditor)modelfield;
						// The items are copied once; each item becomes one printed row.
						var itemsFields = mmfield.InternalItems.ToArray();

						var columns = new List<Forms.Printing.Element>();
						// colors runs parallel to columns, one entry per cell, in row-major order.
						var colors = new List<Forms.Printing.Color>();

						//column widths
						var widths = new int[Columns.Length];
						// Same proportional width sharing as the HTML path, e.g. weights 2,1 over
						// 300 units give 200 then 100.
						var weight = Columns.Sum(h => h.Weight);
						var remainingWidth = availableWidth - 2;
						for (var c = 0; c < Columns.Length; c++)
						{
							widths[c] = weight > 0 ? (int)(Columns[c].Weight / weight * remainingWidth) : 0;
							remainingWidth -= widths[c];
							weight -= Columns[c].Weight;
						}

						//the columns headers
						foreach (var column in Columns)
						{
							Forms.Printing.Element label = null;
							if (column.Label != null && column.Label.French != null)
							{
								label = printingContext.CreateLabel(column.Label.French, Theme.LightTextColor, null, false, false, false);
							}
							columns.Add(new Forms.Printing.Border(label, 2, null, null) { HorizontalAlignment = 0.5, VerticalAlignment = 0.5 });
							// Header cells get a background colour; body cells get null.
							colors.Add(Theme.InactiveControlLightLight);
						}

						//added rows
						foreach (var item in itemsFields)
						{
							for (int i = 0; i < Columns.Length; i++)
							{
								var column = Columns[i];
								if (column.Content != null)
								{
									// Content is laid out four units narrower than its column,
									// inside a Border built with 2.
									var element = column.Content.GeneratePdf(editionContext, printingContext,item, widths[i] - 4);
									columns.Add(new Forms.Printing.Border(element, 2, null, null));
								}
								else
									columns.Add(null);
								colors.Add(null);
							}
						}

						// The grid receives the raw column weights, not the computed widths; the
						// widths only bound each cell's content.
						return new Forms.Printing.Border(new Forms.Printing.Grid(Columns.Select(h => h.Weight), columns, colors, null, null), 1, Theme.InactiveControlLightLight, null);
					}
				}
			}
			// Returns null when the value is not a model source, the field is null, or the matched
			// editor is not a multiple-insert editor.
			return null;
		}
	}
}
