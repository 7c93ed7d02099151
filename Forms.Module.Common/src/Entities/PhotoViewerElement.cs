/*
 * Defines a form element that shows a photo taken from a bound model field, either an integer
 * reference resolved through a service or a stored file. GenerateHtmlContent writes an HTML custom
 * element that tells the client which source to load from, and InternalGeneratePdf fetches the
 * image bytes on the server and places them in a sized, aligned box. ReadData loads the height,
 * miniature flag and tooltip expression, and SetParent links the tooltip back to this element.
 */
namespace Forms.Module.Common.Entities
{
	using System;
	using System.Xml;
	using System.IO;
	using System.Collections.Generic;
	using System.Linq;
	using System.Drawing;
	using System.Drawing.Imaging;
	using Printing = Forms.Printing;
	using Services = Forms.Module.Contracts.Services;

	public sealed class PhotoViewerElement : SingleValueSourceElement
	{
        /// <summary>
        /// Returns the configured Height, 200 when the XML gives none.
        /// </summary>
        public override int GetHeight()
        {
			return this.Height;
        }

		protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
		{
			writer.WriteStartElement("fm-photo-viewer");
			writer.WriteAttributeString("data-element-id", this.Id.ToString("N"));
			// Unlike the text boxes, the width is written for every view type, responsive ones
			// included.
			writer.WriteAttributeString("fm-width", availableWidth.ToString());
			writer.WriteAttributeString("fm-height", this.Height.ToString());
			if (this.MiniatureRendering)
			{
				// The attribute value repeats its own name, so its presence alone switches
				// miniature rendering on.
				writer.WriteAttributeString("fm-miniature-rendering", "fm-miniature-rendering");
			}

			if (this.Value is ModelValueSource)
			{
				var field = ((ModelValueSource)this.Value).Field;

				// The field type picks the source the client loads the photo from; field types
				// other than these two write no fm-source.
				if (field is IntegerReferenceModelField)
				{
					writer.WriteAttributeString("fm-source", "capmedecin");
				}
				else if (field is FileModelField)
				{
					writer.WriteAttributeString("fm-source", "stockage");
				}

				writer.WriteAttributeString("fm-model", $"data.model.{field.FilteredName}.value");
			}

			writer.WriteEndElement();
		}

		protected override Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Common.Model.ModelEditorBase model, int availableWidth)
		{
			// A photo is printed unless IsVisible evaluates to false; an evaluation or conversion
			// error leaves it visible.
			bool isVisible = true;
			if (this.IsVisible != null)
			{
				try
				{
					// Convert.ToBoolean returns false for a null result, so a null evaluation
					// hides the photo.
					isVisible = Convert.ToBoolean(this.IsVisible.Evaluate(editionContext, model));
				}
				catch
				{
					isVisible = true;
				}
			}

			if (isVisible)
			{
				if (this.Value is ModelValueSource)
				{
					var field = ((ModelValueSource)this.Value).Field;
					if (field != null)
					{
						byte[] bytes = null;
						// First() throws if no editor matches the field descriptor.
						var fieldEditor = model.Fields.Where(f => f.Descriptor == field).First();
						if (fieldEditor is Common.Model.IntegerReferenceModelFieldEditor)
						{
							if (((Common.Model.IntegerReferenceModelFieldEditor)fieldEditor).Value.HasValue)
							{
								// The integer reference is resolved to image bytes through the
								// service, scoped by the context's site code and user id.
								bytes = editionContext.GetService<Services.CapMedecin.ICapMedecinService>().GetImage64FromPhoto(editionContext.ContextData.SiteCode, ((Common.Model.IntegerReferenceModelFieldEditor)fieldEditor).Value.Value, editionContext.ContextData.UserId, false);
							}
						}
						else if (fieldEditor is Common.Model.FileModelFieldEditor)
						{
							if (((Common.Model.FileModelFieldEditor)fieldEditor).Value.HasValue)
							{
								var storageService = editionContext.GetService<Services.Storage.IStorageService>();
								// A missing storage service leaves bytes null, so nothing is
								// printed instead of an error being thrown.
								if (storageService != null)
								{
									bytes = storageService.GetBytes(((Common.Model.FileModelFieldEditor)fieldEditor).Value.Value);
								}
							}
						}

						if (bytes != null)
						{
							Bitmap image = null;
							using (var ms = new MemoryStream(bytes))
							{
								using (var source = new Bitmap(ms))
								{
									// GDI+ requires the stream behind a stream-loaded Bitmap to
									// stay open, so the image is copied into an independent Bitmap
									// before the stream is disposed.
									image = new Bitmap(source);
								}
							}

							var pImage = new Printing.Image(image, this.Width.Value);
							// The image is placed in a box of Width × Height with Fit set, and the
							// border adds the element's margin.
							var pBorder = new Printing.Border(new Printing.Box(pImage, this.Width.Value, this.Height), this.Margin, null, null) { Fit = true };

							// A null alignment falls back to 0.0 on each axis.
							pBorder.HorizontalAlignment = this.HorizontalAlignment ?? 0.0;
							pBorder.VerticalAlignment = this.VerticalAlignment ?? 0.0;

							return pBorder;
						}
					}
				}
			}

			return null;
		}

		internal PhotoViewerElement(Dictionary<Guid, Entity> entities, Guid id) : base(entities, id)
		{
		}

		internal override void SetParent(Entity parent)
		{
			base.SetParent(parent);

			if (this.m_Tooltip != null) this.m_Tooltip.SetParent(this);
		}

		internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
		{
			this.m_Tooltip = Entity.ReadEntity<Expression>(this, entities, element, "Tooltip", default(Expression));
			this.m_Height = Entity.ReadInt(this, entities, element, "Height", 200);
			this.m_MiniatureRendering = Entity.ReadBool(this, entities, element, "MiniatureRendering", false);

			base.ReadData(entities, element);
		}

		private Expression m_Tooltip;
		public Expression Tooltip
		{

			get
			{
				return this.m_Tooltip;
			}

			set
			{
				this.m_Tooltip = value;
			}

		}

		private int m_Height;
		public int Height
		{

			get
			{
				return this.m_Height;
			}

			set
			{
				this.m_Height = value;
			}

		}

		private bool m_MiniatureRendering;
		public bool MiniatureRendering
		{

			get
			{
				return this.m_MiniatureRendering;
			}

			set
			{
				this.m_MiniatureRendering = value;
			}

		}

		public override int? DefaultWidth
		{

			get
			{
				return 200;
			}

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

	}

}
