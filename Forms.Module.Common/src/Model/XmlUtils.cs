/*
 * Static helpers that read and write nomenclature items and timeline fields in XML. Writes pass an
 * id and a label to Convention, and reads resolve the element's id attribute through an
 * EditionContext.
 */
using System;
using System.Xml;
using Forms.Module.Common.Entities;
using Forms.Module.Common.Localized;
using Forms.Module.Common.Model;
using Forms.Module.Common.Nomenclature;
using NomenclatureItem = Forms.Module.Common.Entities.NomenclatureItem;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Model
{
	public static class XmlUtils
	{
		/// <summary>
		/// A null item or a null Title yields a null label, and only the French text of the title
		/// is written.
		/// </summary>
		public static void WriteNomenclatureItem(XmlWriter writer, string name, NomenclatureItem value)
		{
			Convention.WriteNomenclatureItem(writer, name, value == null ? (Guid?)null : value.Id, value == null || value.Title == null ? (LocalizedText)null : value.Title.French);
		}


		/// <summary>
		/// This overload writes the base item's Title as it is, with no French selection.
		/// </summary>
		public static void WriteNomenclatureItem(XmlWriter writer, string name, NomenclatureItemBase value)
		{
			Convention.WriteNomenclatureItem(writer, name, value == null ? (Guid?)null : value.Id, value == null ? (LocalizedText)null : value.Title);
		}


		/// <summary>
		/// The nomenclature argument is not used. The item is looked up in the context by Guid, and
		/// null is returned when there is no id attribute.
		/// </summary>
		public static NomenclatureItemBase ReadNomenclatureItem(EditionContext context, Entities.Nomenclature nomenclature, XmlElement element)
		{
			if (element.HasAttribute("id"))
				return context.GetNomenclatureItem(Convention.GetGuid(element.Attributes["id"].Value));
			else
				return null;
		}

		public static TimeLineField ReadTimeLine(EditionContext context, TimeLineField timeline, XmlElement element)
        {
			if (element.HasAttribute("id"))
				return context.GetTimeLineField(Convention.GetGuid(element.Attributes["id"].Value));
			else
				return null;
				
		}


		/// <summary>
		/// A null value passes a null id and, through the null-conditional operator, a null label.
		/// </summary>
		public static void WriteTimeLine(XmlWriter writer, string name, TimeLineField value)
		{
			Convention.WriteTimeLine(writer, name, value == null ? (Guid?)null : value.Id, value?.Label.French);
		}

	}
}
