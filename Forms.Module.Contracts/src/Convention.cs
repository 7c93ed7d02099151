/*
 * Defines the XML text conventions that writers and readers share: a null value becomes an empty
 * element carrying is_null="true", scalar values use the invariant culture, and Guids use the
 * 32-digit N format. Each WriteX method emits one element through an XmlWriter, and the matching
 * ReadX takes the XmlElement back from a DOM, so both sides must agree on element names and
 * formats. WriteTable and ReadTable cover a nested table model (rows, cells, cell rows, blocks,
 * and an element with a label and a control). WriteTable descends recursively on write, and
 * ReadTable uses XPath queries on read. Epoch-second conversions and the assembly version string
 * sit alongside.
 */
namespace Forms.Module.Contracts
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Xml;

	public static class Convention
	{
		public const string IS_NULL = "is_null";
		public const string TRUE = "true";
		public const string FALSE = "false";
		public const string ID = "id";

		/// <summary>
		/// Written in place of a missing width or height and compared as an exact string on read,
		/// where it maps back to null; any other value is parsed as a number.
		/// </summary>
		private const string INDEFINI = "Indéfini";

		/// <summary>
		/// Has DateTimeKind.Unspecified, and DateTime subtraction ignores Kind, so a UTC and a
		/// local time with the same clock reading convert to the same number.
		/// </summary>
		private static readonly DateTime EPOCH = new DateTime(1970, 1, 1);

		public static Version Version
		{
			get { return typeof(Convention).Assembly.GetName().Version; }
		}

		public static string FormatedVersion
		{
			get
			{
				var version = Version;
				return string.Format("{0}.{1:000}", version.Major, version.Revision);
			}
		}

		public static string FormatGuid(Guid value)
		{
			// N gives 32 hex digits with no hyphens or braces, the same form WriteNullableGuid
			// writes.
			return value.ToString("N");
		}

		public static Guid GetGuid(string value)
		{
			// Guid.Parse accepts any of the standard layouts, so this reads both N output and
			// hyphenated text, whereas ReadNullableGuid takes only N.
			return Guid.Parse(value);
		}

		public static decimal FromDateTime(DateTime value)
		{
			// Seconds since 1970-01-01 with the fractional part kept: noon on 1970-01-02 gives
			// 129600, and times before the epoch give negative values.
			return (decimal)(value - EPOCH).TotalSeconds;
		}

		public static DateTime ToDateTime(decimal value)
		{
			// Inverse of FromDateTime, but the decimal is narrowed to double before
			// TimeSpan.FromSeconds, so very large or very fine values may not round-trip exactly.
			return EPOCH + TimeSpan.FromSeconds((double)value);
		}

		public static decimal FromTimeSpan(TimeSpan value)
		{
			// Same seconds scale as FromDateTime: 90 minutes gives 5400.
			return (decimal)value.TotalSeconds;
		}

		public static TimeSpan ToTimeSpan(decimal value)
		{
			// Goes through double like ToDateTime, with the same precision limit.
			return TimeSpan.FromSeconds((double)value);
		}

		/// <summary>
		/// Marks absence as &lt;name is_null="true"/&gt; with no content; readers test this
		/// attribute before looking at the text.
		/// </summary>
		private static void WriteNull(XmlWriter writer, string name)
		{
			writer.WriteStartElement(name);
			writer.WriteAttributeString(IS_NULL, TRUE);
			writer.WriteEndElement();
		}

		private static string GetValue(XmlElement element)
		{
			// Returns null only when the attribute is exactly "true"; otherwise it returns
			// InnerText, which is an empty string for an empty element, so ReadString alone keeps
			// null and empty apart.
			return element.GetAttribute(IS_NULL) == TRUE ? null : element.InnerText;
		}

		public static void WriteString(this XmlWriter writer, string name, string value)
		{
			if (null == value)
				WriteNull(writer, name);
			else
				writer.WriteElementString(name, value);
		}

		public static string ReadString(this XmlElement element)
		{
			return GetValue(element);
		}

		public static void WriteInteger(XmlWriter writer, string name, int value)
		{
			// Invariant culture keeps the sign and digits independent of the machine's culture,
			// matching ReadInteger.
			writer.WriteElementString(name, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void WriteNullableInteger(this XmlWriter writer, string name, int? value)
		{
			if (value.HasValue)
				writer.WriteElementString(name, value.Value.ToString(CultureInfo.InvariantCulture));
			else
				WriteNull(writer, name);
		}

		public static int ReadInteger(XmlElement element)
		{
			// Parses InnerText with no is_null check, so an empty element or one written by
			// WriteNull throws FormatException.
			return Int32.Parse(element.InnerText, CultureInfo.InvariantCulture);
		}

		public static int? ReadNullableInteger(this XmlElement element)
		{
			var value = GetValue(element);
			// Both an is_null element and an empty element read as null; any other text must be a
			// valid invariant integer or Int32.Parse throws.
			return string.IsNullOrEmpty(value) ? null : (int?)Int32.Parse(value, CultureInfo.InvariantCulture);
		}

		public static void WriteDecimal(XmlWriter writer, string name, decimal value)
		{
			writer.WriteElementString(name, value.ToString(CultureInfo.InvariantCulture));
		}

		public static void WriteNullableDecimal(XmlWriter writer, string name, decimal? value)
		{
			if (value.HasValue)
				writer.WriteElementString(name, value.Value.ToString(CultureInfo.InvariantCulture));
			else
				WriteNull(writer, name);
		}

		public static decimal ReadDecimal(XmlElement element)
		{
			// Like ReadInteger, an is_null or empty element throws here; use ReadNullableDecimal
			// when absence is allowed.
			return decimal.Parse(element.InnerText, CultureInfo.InvariantCulture);
		}

		public static decimal? ReadNullableDecimal(XmlElement element)
		{
			var value = GetValue(element);
			return string.IsNullOrEmpty(value) ? null : (decimal?)decimal.Parse(value, CultureInfo.InvariantCulture);
		}

		public static void WriteBoolean(XmlWriter writer, string name, bool value)
		{
			// Always lowercase via the constants, matching ReadBoolean's exact comparison.
			writer.WriteElementString(name, value ? TRUE : FALSE);
		}

		public static void WriteNullableBoolean(XmlWriter writer, string name, bool? value)
		{
			if (value.HasValue)
				writer.WriteElementString(name, value.Value ? TRUE : FALSE);
			else
				WriteNull(writer, name);
		}

		public static bool ReadBoolean(XmlElement element)
		{
			// Case-sensitive exact match: only "true" is true, while "True", "1" or empty text all
			// read as false, and nothing throws.
			return element.InnerText == TRUE;
		}

		public static bool? ReadNullableBoolean(XmlElement element)
		{
			var value = GetValue(element);
			// Empty or is_null text gives null; any other text is false unless it equals "true".
			return string.IsNullOrEmpty(value) ? null : (bool?)(value == TRUE);
		}

		public static void WriteDateTime(XmlWriter writer, string name, DateTime value)
		{
			// The s pattern writes yyyy-MM-ddTHH:mm:ss, so fractional seconds and the DateTimeKind
			// are dropped.
			writer.WriteElementString(name, value.ToString("s", CultureInfo.InvariantCulture));
		}

		public static void WriteNullableDateTime(this XmlWriter writer, string name, DateTime? value)
		{
			if (value.HasValue)
				writer.WriteElementString(name, value.Value.ToString("s", CultureInfo.InvariantCulture));
			else
				WriteNull(writer, name);
		}

		public static DateTime ReadDateTime(XmlElement element)
		{
			// Formats are tried in order with the invariant culture, where d is MM/dd/yyyy and g
			// adds HH:mm. So "03/04/2020" matches d and reads as 4 March, and dd/MM/yyyy only
			// succeeds when the first number is above 12, as in "25/12/2020". Text matching none
			// of them throws FormatException.
			return DateTime.ParseExact(element.InnerText, new[] { "s", "g", "d", "dd/MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
		}

		public static DateTime? ReadNullableDateTime(this XmlElement element)
		{
			var value = GetValue(element);
			// Same format list as ReadDateTime; empty or is_null text gives null.
			return string.IsNullOrEmpty(value) ? null : (DateTime?)DateTime.ParseExact(element.InnerText, new[] { "s", "g", "d", "dd/MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
		}

		public static void WriteTimeSpan(XmlWriter writer, string name, TimeSpan value)
		{
			// The c format is [-][d.]hh:mm:ss[.fffffff]: 1 day, 2 hours and 30 seconds becomes
			// "1.02:00:30".
			writer.WriteElementString(name, value.ToString("c", CultureInfo.InvariantCulture));
		}

		public static void WriteNullableTimeSpan(XmlWriter writer, string name, TimeSpan? value)
		{
			if (value.HasValue)
				writer.WriteElementString(name, value.Value.ToString("c", CultureInfo.InvariantCulture));
			else
				WriteNull(writer, name);
		}

		public static TimeSpan ReadTimeSpan(XmlElement element)
		{
			// Requires exactly the c layout written above; other layouts throw FormatException.
			return TimeSpan.ParseExact(element.InnerText, "c", CultureInfo.InvariantCulture);
		}

		public static TimeSpan? ReadNullableTimeSpan(XmlElement element)
		{
			var value = GetValue(element);
			return string.IsNullOrEmpty(value) ? null : (TimeSpan?)TimeSpan.ParseExact(element.InnerText, "c", CultureInfo.InvariantCulture);
		}

		public static void WriteNullableGuid(XmlWriter writer, string name, Guid? value)
		{
			if (!value.HasValue)
			{
				WriteNull(writer, name);
			}
			else
			{
				writer.WriteStartElement(name);
				writer.WriteString(value.Value.ToString("N"));
				writer.WriteEndElement();
			}
		}

		public static Guid? ReadNullableGuid(XmlElement element)
		{
			var value = GetValue(element);
			// ParseExact with N rejects hyphenated or braced text, so only the 32-digit form
			// written by WriteNullableGuid reads back; anything else throws FormatException.
			return string.IsNullOrEmpty(value) ? null : (Guid?)Guid.ParseExact(value, "N");
		}

		/// <summary>
		/// The Guid goes in the id attribute and the label becomes the element text; a null id
		/// writes the null marker and drops the label.
		/// </summary>
		public static void WriteNomenclatureItem(XmlWriter writer, string name, Guid? id, string label)
		{
			if (!id.HasValue)
			{
				WriteNull(writer, name);
			}
			else
			{
				writer.WriteStartElement(name);
				writer.WriteAttributeString(ID, id.Value.ToString("N"));
				writer.WriteString(label);
				writer.WriteEndElement();
			}
		}

		public static Tuple<Guid?, string> ReadNomenclature(XmlElement element)
		{
			Guid guid;
			if (element.HasAttribute(IS_NULL) && element.GetAttribute(IS_NULL) == TRUE)
				return new Tuple<Guid?, string>(null, null);

			// A missing or unparsable id does not throw: the result keeps the text with a null
			// Guid, so callers must test Item1 rather than assume an id whenever Item2 is set.
			return Guid.TryParse(element.GetAttribute(ID), out guid)
				? new Tuple<Guid?, string>(guid, element.InnerText)
				: new Tuple<Guid?, string>(null, element.InnerText);
		}

		/// <summary>
		/// Emits the same shape as WriteNomenclatureItem, but ReadTimeline reads back only the id.
		/// </summary>
		public static void WriteTimeLine(XmlWriter writer, string name, Guid? id, string label)
		{
			if (!id.HasValue)
			{
				WriteNull(writer, name);
			}
			else
			{
				writer.WriteStartElement(name);
				writer.WriteAttributeString(ID, id.Value.ToString("N"));
				writer.WriteString(label);
				writer.WriteEndElement();
			}
		}

		public static Guid? ReadTimeline(XmlElement element)
		{
			// The label text is ignored. Without is_null, the id attribute must hold a Guid in a
			// standard layout; a missing attribute reads as an empty string and Guid.Parse throws.
			return element.HasAttribute(IS_NULL) && element.GetAttribute(IS_NULL) == TRUE
				? null
				: (Guid?)Guid.Parse(element.GetAttribute(ID));
		}

		/// <summary>
		/// The outer element is always written, and a null table only gets the is_null attribute.
		/// Otherwise it holds the size attributes, the two header cell lists, and then tabLignes
		/// with one ligne per row, which is the layout ReadTable expects.
		/// </summary>
		public static void WriteTable(XmlWriter writer, string name, Table value)
		{
			writer.WriteStartElement(name);

			if (null == value)
			{
				writer.WriteAttributeString(IS_NULL, TRUE);
			}
			else
			{

				writer.WriteAttributeString("borderColor", value.borderColor);

				// Sizes use the N format in the current culture, with group separators and two
				// decimals (1234 becomes "1,234.00" under en-US). They are read back with
				// double.Parse in the current culture, so the writer and reader must run under the
				// same culture; a null size becomes INDEFINI.
				writer.WriteAttributeString("tabLargeur", value.width.HasValue ? value.width.Value.ToString("N") : INDEFINI);
				writer.WriteAttributeString("tabHeaderLigneHauteur", value.rowHeaderHeight.HasValue ? value.rowHeaderHeight.Value.ToString("N") : INDEFINI);
				writer.WriteAttributeString("tabHeaderColonneLargeur", value.columnHeaderWidth.HasValue ? value.columnHeaderWidth.Value.ToString("N") : INDEFINI);
				writer.WriteAttributeString("tabHeaderSticky", value.stickyHeader.ToString());


				// Empty or null header lists get an empty element with is_null; ReadTable then
				// finds no headerCellule children and leaves the list unassigned.
				WriteTableCellList(writer, "tabHeaderLigneCellules", "headerCellule", value.listRowHeaderCells);
				WriteTableCellList(writer, "tabHeaderColonneCellules", "headerCellule", value.listColumnHeaderCells);



				writer.WriteStartElement("tabLignes");
				// An empty list is marked like a null one, so it reads back unassigned rather than
				// as an empty list.
				if (value.listRows == null || value.listRows.Count == 0)
				{
					writer.WriteAttributeString(IS_NULL, TRUE);
				}
				else
				{
					foreach (var item in value.listRows)
					{
						writer.WriteStartElement("ligne");

						// A null or empty tag is omitted, and ReadTag returns an empty string for
						// a missing attribute, so both come back as an empty string.
						if (!string.IsNullOrEmpty(item.tag))
						{
							writer.WriteAttributeString("tag", item.tag);
						}

						// bool.ToString writes "True" or "False", which ReadIsVisible's
						// bool.TryParse accepts.
						writer.WriteAttributeString("isVisible", item.isVisible.ToString());

						writer.WriteAttributeString("hauteur", item.height.HasValue ? item.height.Value.ToString("N") : INDEFINI);

						WriteTableCellList(writer, "cellules", "cellule", item.listCells);

						writer.WriteEndElement();
					}
				}
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Shared by the header lists (headerCellule) and row cells (cellule); only the wrapper and
		/// child names differ, and ReadTableCellList reads both.
		/// </summary>
		private static void WriteTableCellList(XmlWriter writer, string name, string cellName, IList<TableCell> cells)
		{
            writer.WriteStartElement(name);
            if (null == cells || cells.Count == 0)
            {
                writer.WriteAttributeString(IS_NULL, TRUE);
            }
            else
            {
                foreach (var item in cells)
                {
                    WriteTableCell(writer, cellName, item);
                }
            }
            writer.WriteEndElement();
        }

		/// <summary>
		/// Each nullable level writes its element with is_null rather than omitting it, except
		/// label parts, links, combo options, colspan and control height, which are simply left out
		/// when absent.
		/// </summary>
		private static void WriteTableCell(XmlWriter writer, string name, TableCell cell)
		{
			writer.WriteStartElement(name);

			if (!string.IsNullOrEmpty(cell.tag))
			{
				writer.WriteAttributeString("tag", cell.tag);
			}

			writer.WriteAttributeString("isVisible", cell.isVisible.ToString());

			writer.WriteAttributeString("couleurBackground", cell.backgroundColor);
			writer.WriteAttributeString("largeur", cell.width.HasValue ? cell.width.Value.ToString("N") : INDEFINI);
			writer.WriteAttributeString("alignementBlocks", cell.blocksAlignement.ToString());

			writer.WriteStartElement("cellLignes");
			if (cell.listRows == null || cell.listRows.Count == 0)
			{
				writer.WriteAttributeString(IS_NULL, TRUE);
			}
			else
			{
				foreach (var cellRow in cell.listRows)
				{
					writer.WriteStartElement("cellLigne");
					if (!string.IsNullOrEmpty(cellRow.tag))
					{
						writer.WriteAttributeString("tag", cellRow.tag);
					}
					writer.WriteAttributeString("isVisible", cellRow.isVisible.ToString());
					writer.WriteAttributeString("hauteur", cellRow.height.HasValue ? cellRow.height.Value.ToString("N") : INDEFINI);
					writer.WriteAttributeString("alignementTable", cellRow.alignementTableCellBlock.ToString());
					writer.WriteStartElement("blocks");
					if (cellRow.listBlocks == null || cellRow.listBlocks.Count == 0)
					{
						writer.WriteAttributeString(IS_NULL, TRUE);
					}
					else
					{
						foreach (var block in cellRow.listBlocks)
						{
							writer.WriteStartElement("block");
							if (!string.IsNullOrEmpty(block.tag))
							{
								writer.WriteAttributeString("tag", block.tag);
							}
							// Written only when set, in the same culture-dependent N format as
							// sizes: 3 becomes "3.00".
							if (block.colspan != null)
							{
								writer.WriteAttributeString("colspan", block.colspan.Value.ToString("N"));
							}
							writer.WriteAttributeString("largeur", block.width.HasValue ? block.width.Value.ToString("N") : INDEFINI);
							writer.WriteStartElement("element");
							if (block.element == null)
							{
								writer.WriteAttributeString(IS_NULL, TRUE);
							}
							else
							{
								writer.WriteAttributeString("isVisible", block.element.isVisible.ToString());
								writer.WriteAttributeString("structureCellule", block.element.cellStructure.ToString());
								// The label element is always written. A label with no text, image
								// or link ends up empty, and the reader, which requires child
								// nodes, then leaves the label null.
								writer.WriteStartElement("label");
								if (block.element.label == null)
								{
									writer.WriteAttributeString(IS_NULL, TRUE);
								}
								else
								{

									if (block.element.label.text != null)
									{
										writer.WriteStartElement("texte");

										writer.WriteElementString("valeur", block.element.label.text.contenu);
										// Written with plain ToString and read with double.Parse
										// and then Convert.ToInt32, both in the current culture.
										writer.WriteElementString("taille", block.element.label.text.size.ToString());
										writer.WriteElementString("couleur", block.element.label.text.textColor);
										writer.WriteElementString("ordre", block.element.label.text.position.ToString());
										// Read back with bool.Parse, which throws on anything
										// other than true or false in any casing.
										writer.WriteElementString("gras", block.element.label.text.bold.ToString());
										writer.WriteElementString("alignement", block.element.label.text.alignementText.ToString());
										// The text width is a string written only when it has
										// non-whitespace content; the reader sets it only when the
										// node is present.
										if (!string.IsNullOrWhiteSpace(block.element.label.text.width))
										{
											writer.WriteElementString("largeur", block.element.label.text.width);
										}

										writer.WriteEndElement();
									}


									if (block.element.label.img != null)
									{
										writer.WriteStartElement("image");

										writer.WriteElementString("font-awesome-class", block.element.label.img.awesomeClass);
										writer.WriteElementString("taille", block.element.label.img.fontSize.ToString());
										writer.WriteElementString("couleur", block.element.label.img.color);
										writer.WriteElementString("infobulle", block.element.label.img.tooltip);
										writer.WriteElementString("ordre", block.element.label.img.position.ToString());

										writer.WriteEndElement();
									}

									if (block.element.label.link != null)
									{
										writer.WriteStartElement("lien");

										writer.WriteElementString("type", block.element.label.link.linkType.ToString());
										writer.WriteElementString("données", block.element.label.link.linkData);

										writer.WriteEndElement();
									}
								}
								writer.WriteEndElement();
								// largeur, typeControl, valeur, index, alignementContenu and
								// alignement are written unconditionally because the reader
								// selects each one without a null check; dropping any of them
								// makes reading throw.
								writer.WriteStartElement("control");
								if (block.element.control == null)
								{
									writer.WriteAttributeString(IS_NULL, TRUE);
								}
								else
								{
									writer.WriteElementString("largeur", block.element.control.width.ToString());
									writer.WriteElementString("typeControl", block.element.control.typeControl.ToString());
									writer.WriteElementString("valeur", block.element.control.valeur);
									// Read back with Guid.TryParse, so an unreadable value becomes
									// Guid.Empty.
									writer.WriteElementString("index", block.element.control.index.ToString());
									writer.WriteElementString("alignementContenu", block.element.control.alignementContenu.ToString());
									writer.WriteElementString("alignement", block.element.control.alignement.ToString());
									// Optional: it is omitted when null, and the reader maps a
									// missing node to null.
									if (block.element.control.height.HasValue) writer.WriteElementString("height", block.element.control.height.ToString());

									if (block.element.control.link != null)
									{
										writer.WriteStartElement("lien");
										writer.WriteElementString("type", block.element.control.link.linkType.ToString());
										writer.WriteElementString("données", block.element.control.link.linkData);
										writer.WriteEndElement();
									}

									// An empty dictionary still writes an empty ComboOptions
									// element, which reads back as an empty dictionary rather than
									// null.
									if (block.element.control.comboOptions != null)
									{
										writer.WriteStartElement("ComboOptions");
										foreach (var comboOption in block.element.control.comboOptions)
										{
											writer.WriteStartElement("comboOption");
											writer.WriteAttributeString("key", comboOption.Key);
											writer.WriteAttributeString("value", comboOption.Value);
											writer.WriteEndElement();
										}
										writer.WriteEndElement();
									}
								}
								writer.WriteEndElement();
							}
							// Closing order matters. This pair ends element and then block, the
							// next pair ends blocks and cellLigne, and the last pair ends
							// cellLignes and the cell itself; a missing or extra call shifts the
							// nesting that the reader's relative paths depend on.
							writer.WriteEndElement();
							writer.WriteEndElement();
						}
					}
					writer.WriteEndElement();
					writer.WriteEndElement();
				}
			}
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		/// <summary>
		/// Returns null for an is_null element; lists whose XML holds no children are left
		/// unassigned.
		/// </summary>
		public static Table ReadTable(XmlElement element)
		{
			var table = new Table();
			if (element.GetAttribute(IS_NULL) == TRUE)
			{
				return null;
			}
			else
			{
				table.borderColor = element.GetAttribute("borderColor");
				// Values other than INDEFINI go through double.Parse in the current culture and
				// then Convert.ToInt32, which rounds halves to even and throws OverflowException
				// beyond Int32 range. Under en-US, "1,234.00" gives 1234, and a missing attribute
				// reads as empty text and throws.
				table.width = element.GetAttribute("tabLargeur") == INDEFINI
							? null
							: (int?)Convert.ToInt32(double.Parse(element.GetAttribute("tabLargeur")));
				table.rowHeaderHeight = element.GetAttribute("tabHeaderLigneHauteur") == INDEFINI
										? null
										: (int?)Convert.ToInt32(double.Parse(element.GetAttribute("tabHeaderLigneHauteur")));
				table.columnHeaderWidth = element.GetAttribute("tabHeaderColonneLargeur") == INDEFINI
										? null
										: (int?)Convert.ToInt32(double.Parse(element.GetAttribute("tabHeaderColonneLargeur")));

				Enum.TryParse(element.GetAttribute("tabHeaderSticky"), out table.stickyHeader);

				// The path starts with //, so it is evaluated from the document root and returns
				// matching children of every element named like this one in the same document, not
				// only of this element.
				var rowHeaderCells = element.SelectNodes(string.Format("//{0}/tabHeaderLigneCellules/headerCellule", element.Name));
				if (rowHeaderCells != null && rowHeaderCells.Count > 0)
				{
					table.listRowHeaderCells = ReadTableCellList(rowHeaderCells);
				}

				var columnHeaderCells = element.SelectNodes(string.Format("//{0}/tabHeaderColonneCellules/headerCellule", element.Name));
				if (columnHeaderCells != null && columnHeaderCells.Count > 0)
				{
					table.listColumnHeaderCells = ReadTableCellList(columnHeaderCells);
				}


				var rows = element.SelectNodes(string.Format("//{0}/tabLignes/ligne", element.Name));
				if (rows != null && rows.Count > 0)
				{
					table.listRows = new List<TableRow>();

					foreach (XmlNode ligne in rows)
					{
						var row = new TableRow();
						row.isVisible = ReadIsVisible(ligne);
						row.tag = ReadTag(ligne);
						// Row attributes are read through Attributes[...].Value, so a missing
						// hauteur or isVisible throws NullReferenceException instead of reading as
						// empty.
						row.height = ligne.Attributes["hauteur"].Value == INDEFINI
									? null
									: (int?)Convert.ToInt32(double.Parse(ligne.Attributes["hauteur"].Value));
						// Relative path, so only this row's own cells are collected.
						var cells = ligne.SelectNodes("cellules/cellule");
						if (cells != null && cells.Count > 0)
						{
							row.listCells = ReadTableCellList(cells);
						}

						table.listRows.Add(row);
					}
				}
			}

			return table;
		}

		private static bool ReadIsVisible(XmlNode node)
		{
			var isVisible = true;
			// The isVisible attribute must exist; a present but unparsable value falls back to
			// visible.
			if (bool.TryParse(node.Attributes["isVisible"].Value, out bool isVisibleAttribute))
			{
				isVisible = isVisibleAttribute;
			}

			return isVisible;
		}

		private static string ReadTag(XmlNode node)
		{
			var attribute = node.Attributes["tag"];
			if (attribute != null)
			{
				return attribute.Value;
			}

			return string.Empty;
		}

		/// <summary>
		/// Builds TableCells in document order from either header list or a row, descending through
		/// cell rows, blocks and the element with relative XPath so that each level sees only its
		/// own children.
		/// </summary>
		private static List<TableCell> ReadTableCellList(XmlNodeList cells)
		{
			var list = new List<TableCell>();
			foreach (XmlNode cell in cells)
			{
				var newCell = new TableCell();
				newCell.isVisible = ReadIsVisible(cell);
				newCell.tag = ReadTag(cell);

				newCell.backgroundColor = cell.Attributes["couleurBackground"].Value;
				newCell.width = cell.Attributes["largeur"].Value == INDEFINI
								? null
								: (int?)Convert.ToInt32(double.Parse(cell.Attributes["largeur"].Value));
				// Enum.TryParse results are not checked here or below: text that does not parse
				// leaves the field at its default value.
				Enum.TryParse(cell.Attributes["alignementBlocks"].Value, out newCell.blocksAlignement);

				var cellRows = cell.SelectNodes("cellLignes/cellLigne");
				if (cellRows != null && cellRows.Count > 0)
				{
					newCell.listRows = new List<TableCellRow>();
					foreach (XmlNode cellRow in cellRows)
					{
						var newCellRow = new TableCellRow();
						newCellRow.isVisible = ReadIsVisible(cellRow);
						newCellRow.tag = ReadTag(cellRow);
						Enum.TryParse(cellRow.Attributes["alignementTable"].Value, out newCellRow.alignementTableCellBlock);
						newCellRow.height = cellRow.Attributes["hauteur"].Value == INDEFINI
									? null
									: (int?)Convert.ToInt32(double.Parse(cellRow.Attributes["hauteur"].Value));
						var blocks = cellRow.SelectNodes("blocks/block");
						if (blocks != null && blocks.Count > 0)
						{
							newCellRow.listBlocks = new List<TableCellBlock>();

							foreach (XmlNode block in blocks)
							{
								var newBlock = new TableCellBlock();

								newBlock.tag = ReadTag(block);
								newBlock.colspan = null;

								if (block.Attributes["colspan"] != null)
								{
									double result;
									string attributeValue = block.Attributes["colspan"].Value;
									// Colspan stays null when it is absent, unparsable or outside
									// Int32 range, so an odd value never throws here, unlike
									// widths and heights.
									if (double.TryParse(attributeValue, out result) && result >= int.MinValue && result <= int.MaxValue)
										newBlock.colspan = Convert.ToInt32(result);
								}

								newBlock.width = block.Attributes["largeur"].Value == INDEFINI
									? null
									: (int?)Convert.ToInt32(double.Parse(block.Attributes["largeur"].Value));

								var blockElement = block.SelectSingleNode("element");
								// An element written as null has only the is_null attribute and no
								// children, so HasChildNodes separates real content from the
								// marker.
								if (blockElement != null && blockElement.HasChildNodes)
								{
									newBlock.element = new TableElement();
									newBlock.element.isVisible = ReadIsVisible(blockElement);
									Enum.TryParse(blockElement.Attributes["structureCellule"].Value, out newBlock.element.cellStructure);
									var elementLabel = blockElement.SelectSingleNode("label");
									if (elementLabel != null && elementLabel.HasChildNodes)
									{
										newBlock.element.label = new TableElementLabel();
										var labelTexte = elementLabel.SelectSingleNode("texte");
										var labelImage = elementLabel.SelectSingleNode("image");
										var labelLink = elementLabel.SelectSingleNode("lien");
										if (labelTexte != null)
										{
											newBlock.element.label.text = new TableText();
											// Each text child except largeur is selected without a
											// null check and must be present, matching what
											// WriteTableCell always writes; the same holds for the
											// image children below.
											newBlock.element.label.text.bold = bool.Parse(labelTexte.SelectSingleNode("gras").InnerText);
											newBlock.element.label.text.contenu = labelTexte.SelectSingleNode("valeur").InnerText;
											newBlock.element.label.text.textColor = labelTexte.SelectSingleNode("couleur").InnerText;
											newBlock.element.label.text.size = Convert.ToInt32(double.Parse(labelTexte.SelectSingleNode("taille").InnerText));
											Enum.TryParse(labelTexte.SelectSingleNode("ordre").InnerText, out newBlock.element.label.text.position);
											Enum.TryParse(labelTexte.SelectSingleNode("alignement").InnerText, out newBlock.element.label.text.alignementText);
											if (labelTexte.SelectSingleNode("largeur") != null)
											{
												newBlock.element.label.text.width = labelTexte.SelectSingleNode("largeur").InnerText;
											}
										}

										if (labelImage != null)
										{
											newBlock.element.label.img = new TableImage();
											newBlock.element.label.img.awesomeClass = labelImage.SelectSingleNode("font-awesome-class").InnerText;
											newBlock.element.label.img.color = labelImage.SelectSingleNode("couleur").InnerText;
											newBlock.element.label.img.fontSize = Convert.ToInt32(double.Parse(labelImage.SelectSingleNode("taille").InnerText));
											Enum.TryParse(labelImage.SelectSingleNode("ordre").InnerText, out newBlock.element.label.img.position);
											newBlock.element.label.img.tooltip = labelImage.SelectSingleNode("infobulle").InnerText;
										}

										if (labelLink != null)
										{
											newBlock.element.label.link = new TableLink();
											Enum.TryParse(labelLink.SelectSingleNode("type").InnerText, out newBlock.element.label.link.linkType);
											newBlock.element.label.link.linkData = labelLink.SelectSingleNode("données").InnerText;
										}
									}
									var elementControl = blockElement.SelectSingleNode("control");
									if (elementControl != null && elementControl.HasChildNodes)
									{
										newBlock.element.control = new TableElementControl();

										Enum.TryParse(elementControl.SelectSingleNode("typeControl").InnerText, out newBlock.element.control.typeControl);
										// A blank largeur leaves the control width at its default
										// instead of failing to parse.
										if (!string.IsNullOrWhiteSpace(elementControl.SelectSingleNode("largeur").InnerText))
										{
											newBlock.element.control.width = Convert.ToInt32(double.Parse(elementControl.SelectSingleNode("largeur").InnerText));
										}
										newBlock.element.control.valeur = elementControl.SelectSingleNode("valeur").InnerText;

										// A missing height node becomes INDEFINI through ?? and
										// then null. A present one goes through
										// Convert.ToInt32(string), which takes only integer text
										// such as "12", unlike the double-based parsing of other
										// sizes.
										newBlock.element.control.height = (elementControl.SelectSingleNode("height")?.InnerText ?? INDEFINI) == INDEFINI
											? null
											: (int?)Convert.ToInt32(elementControl.SelectSingleNode("height")?.InnerText);

										Guid.TryParse(elementControl.SelectSingleNode("index").InnerText, out newBlock.element.control.index);
										Enum.TryParse(elementControl.SelectSingleNode("alignementContenu").InnerText, out newBlock.element.control.alignementContenu);
										Enum.TryParse(elementControl.SelectSingleNode("alignement").InnerText, out newBlock.element.control.alignement);

										var comboOptions = elementControl.SelectSingleNode("ComboOptions");
										var controlLink = elementControl.SelectSingleNode("lien");

										if (controlLink != null)
										{
											newBlock.element.control.link = new TableLink();
											Enum.TryParse(controlLink.SelectSingleNode("type").InnerText, out newBlock.element.control.link.linkType);
											newBlock.element.control.link.linkData = controlLink.SelectSingleNode("données").InnerText;
										}

										if (comboOptions != null)
										{
											// Each comboOption child must carry both key and value
											// attributes, and Dictionary.Add throws
											// ArgumentException if two of them share a key.
											newBlock.element.control.comboOptions = new Dictionary<string, string>();
											foreach (XmlNode comboOption in comboOptions)
											{
												newBlock.element.control.comboOptions.Add(comboOption.Attributes["key"].Value, comboOption.Attributes["value"].Value);
											}
										}
									}
								}

								newCellRow.listBlocks.Add(newBlock);
							}
						}

						newCell.listRows.Add(newCellRow);
					}
				}

				list.Add(newCell);
			}

			return list;
		}
	}
}
