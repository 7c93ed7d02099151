/*
 * Edits a timeline field: lists of groups, dated elements and sort options tied to a TimeLineField
 * descriptor. AddGroupe, AddElement and AddOption act as upserts, matching groups and elements by
 * Id and options by TriGroupe. SetData, FromXml and AddPeriod all route their changes through
 * these three methods. GetData sends the lists as JSON built by GetJson, wrapped under a
 * "TimeLine" key. SetData strips that wrapper, deserializes it through EasilyService and merges
 * the result into the current lists. ToXml and FromXml persist the same lists as nested XML
 * elements. Clear and a null value set the lists to null, and the Add methods recreate them on
 * their next call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Forms.Module.Contracts;
using Forms.Module.Common.Entities;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;

namespace Forms.Module.Common.Model
{
    /// <summary>
    /// Unlike the table editor, Value here exposes the descriptor, not the edited data. The data
    /// lives only in the three lists.
    /// </summary>
    public sealed class TimeLineFieldEditor : ModelFieldEditorBase
    {

		TimeLineField m_descriptor;


		/// <summary>
		/// These three lists may be null after Clear, SetData or FromXml. Every method that reads
		/// them checks for null first.
		/// </summary>
		List<TimelineGroupe> listGroupes;

		List<TimelineOption> listOptions;

		List<TimelineElement> listElements;


		public TimeLineFieldEditor(ModelEditorBase editor, TimeLineField descriptor)
			: base(editor)
		{
			m_descriptor = descriptor;
			listGroupes = new List<TimelineGroupe>();
			listElements = new List<TimelineElement>();
			listOptions = new List<TimelineOption>();
		}


		/// <summary>
		/// Returns the field's filtered name, not its data, so expressions refer to the timeline by
		/// name.
		/// </summary>
		public override object ExpressionValue => m_descriptor.FilteredName;

		public override ModelField Descriptor => m_descriptor;

		#region ModelFieldEditorBase Members

		/// <summary>
		/// Returns id and value as a pair. Both are NullNode when there is no descriptor, because
		/// the descriptor supplies the id. Errors are always added.
		/// </summary>
		public override ObjectNode GetData()
		{
		

			ObjectNode data = new ObjectNode();

			if (m_descriptor != null)
			{
				// The "N" format writes the Guid as 32 hex digits without hyphens, which
				// Guid.TryParse in SetData accepts.
				data.Add("id", new StringNode(m_descriptor.Id.ToString("N")));
				data.Add("value", new StringNode(GetJson()));

				
				
			}
			else
            {
				data.Add("id", NullNode.Instance);
				data.Add("value", NullNode.Instance);
			}
            
            

            data.Add("errors", GetValidationErrors());
			
			return data;
		}

		/// <summary>
		/// Setting this replaces the descriptor only. It leaves the groups, elements and options as
		/// they are.
		/// </summary>
		public TimeLineField Value
        {
            get { return m_descriptor; }
            set { m_descriptor = value; }
        }

		/// <summary>
		/// Upsert by Id. A new Id appends a group, and an existing Id only has its Contenu
		/// replaced, so each Id appears at most once when added through here.
		/// </summary>
		public void AddGroupe(int idGrp, string contenuGrp)
		{
			if (listGroupes == null)
				listGroupes = new List<TimelineGroupe>();

			TimelineGroupe grp = listGroupes.Where(x => x.Id == idGrp).FirstOrDefault();
			if (grp == null)
			{
				TimelineGroupe groupe = new TimelineGroupe();
				groupe.Id = idGrp;
				groupe.Contenu = contenuGrp;
				listGroupes.Add(groupe);
			}
			else
            {
				grp.Contenu = contenuGrp;
            }
			
		}

		/// <summary>
		/// Upsert by Id. A new element copies all arguments. A null idGrp or dateFin leaves
		/// IdGroupe or DateFin unassigned, at TimelineElement's default.
		/// </summary>
		public void AddElement(int idElem, int? idGrp, string contenuElm, DateTime dateDebut, DateTime? dateFin,  String titre = null, Contracts.Couleur? couleurTexte = null, Contracts.Couleur? couleurFond = null)
		{
			if (listElements == null)
				listElements = new List<TimelineElement>();

			TimelineElement elm = listElements.Where(x => x.Id == idElem).FirstOrDefault();
			if (elm == null)
			{
				TimelineElement timelineElement = new TimelineElement();
				timelineElement.Id = idElem;
				timelineElement.Contenu = contenuElm;

				if (idGrp != null)
					timelineElement.IdGroupe = (int)idGrp;

				timelineElement.DateDebut = dateDebut;

				if (dateFin != null)
					timelineElement.DateFin = (DateTime)dateFin;

				timelineElement.Titre = titre;
				timelineElement.CouleurTexte = couleurTexte;
                timelineElement.CouleurFond = couleurFond;

				listElements.Add(timelineElement);
			}
			else
            {
				// When updating, a null idGrp or dateFin keeps the element's previous group or end
				// date. Titre and both colours are always overwritten, even with null.
				if (idGrp != null)
					elm.IdGroupe = (int)idGrp;

				elm.Contenu = contenuElm; 
				elm.DateDebut = dateDebut;

				if (dateFin != null)
					elm.DateFin = (DateTime)dateFin;

				elm.Titre = titre;
				elm.CouleurTexte = couleurTexte;
				elm.CouleurFond = couleurFond;
			}
			
		}

		/// <summary>
		/// A period is an element added with no group. GetJson writes it with "Type":"background"
		/// as long as its IdGroupe is not above zero.
		/// </summary>
		public void AddPeriod(int idPeriod, string contenu, DateTime dateDebut, DateTime? dateFin,  String titre = null, Contracts.Couleur? couleurTexte = null, Contracts.Couleur? couleurFond = null)
        {
            AddElement(idPeriod, null, contenu,  dateDebut, dateFin, titre, couleurTexte, couleurFond);
        }
        /// <summary>
        /// Adds a sort option only when no existing option has an equal TriGroupe, so repeated
        /// calls with the same text add one entry.
        /// </summary>
        public void AddOption(string triGroupe)
		{
			if (listOptions == null)
				listOptions = new List<TimelineOption>();

			bool optionExiste = listOptions.Exists(x => x.TriGroupe.Equals(triGroupe));

			if (optionExiste == false)
			{
				TimelineOption option = new TimelineOption();
				option.TriGroupe = triGroupe;
				listOptions.Add(option);
			}
		}

		//Vide tous les éléments de la liste de la timeline
		public void Clear()
		{
			// Setting the lists to null, not emptying them, makes ToXml write is_null markers and
			// GetJson emit empty arrays with the default option.
			listGroupes = null;
			listElements = null;
			listOptions = null;
		}

		//Supprime le groupe ET TOUS les éléments de ce groupe
		public void RemoveGroupe(int idGrp)
		{
			// Elements of the group are removed only when the group list is non-null. After Clear,
			// or when groups are null, this does nothing even if elements remain.
			if (listGroupes != null)
			{
				listGroupes.RemoveAll(x => x.Id == idGrp);


				if (listElements != null)
					listElements.RemoveAll(x => x.IdGroupe == idGrp);
			}
		}

		//Supprime seulement l'élément unique
		public void RemoveElement(int idElem)
		{
			if (listElements != null)
			{
				listElements.RemoveAll(x => x.Id == idElem);
			}
		}


		/// <summary>
		/// A NullNode value nulls all three lists. A string value is merged in, so entries whose
		/// ids are not in the payload stay. The id is handled afterwards and independently of the
		/// value.
		/// </summary>
		public override void SetData(ObjectNode data)
		{
			DataNode value = data["value"];
			if (value is NullNode)
			{
				listGroupes = null;
				listElements = null;
				listOptions = null;
			}
			else if (value is StringNode)
			{
				// Splitting on the wrapper prefix with RemoveEmptyEntries drops the empty text
				// before it. Trace with {"TimeLine":{"Groupes":[],…}}: the first entry is
				// {"Groupes":[],…}}, and Substring then cuts the wrapper's final brace.
				string[] separatingStrings = { "{\"TimeLine\":" };
				String valeurcle = ((StringNode)value).Value.Split(separatingStrings, StringSplitOptions.RemoveEmptyEntries).ToList().FirstOrDefault();

				valeurcle = valeurcle.Substring(0, valeurcle.LastIndexOf("}"));

				TimeLine schedule = Parent.ModuleAPI.EasilyService.FromJson<TimeLine>(valeurcle);



				// Each section goes through the Add methods, so duplicate ids in the payload
				// collapse into one entry whose data comes from the last occurrence.
				if (schedule.Groupes != null)
				{
					foreach (TimelineGroupe TG in schedule.Groupes)
					{
						AddGroupe(TG.Id, TG.Contenu);
					}
				}

				if (schedule.Elements != null)
				{
					foreach (TimelineElement TM in schedule.Elements)
					{
                        AddElement(TM.Id, TM.IdGroupe, TM.Contenu, TM.DateDebut, TM.DateFin, TM.Titre, TM.CouleurTexte, TM.CouleurFond);
					}
				}

				if (schedule.Options != null)
				{
					foreach (TimelineOption OP in schedule.Options)
					{
						AddOption(OP.TriGroupe);
					}
				}



			}

			// A NullNode id drops the descriptor. A string that is not a valid Guid leaves the
			// current descriptor unchanged.
			DataNode ID = data["id"];
			if (ID is NullNode)
			{
				m_descriptor = null;

			}
			else if (ID is StringNode)
			{
                // The descriptor is resolved by id through the parent's edition context, so it
                // comes from that context rather than from the payload.
                if (Guid.TryParse(((StringNode)ID).Value, out Guid id))
                {
                    var ec = Parent.EditionContext;
                    m_descriptor = ec.GetTimeLineField(id);
                }
            }
		}

		/// <summary>
		/// Writes nothing unless a descriptor exists and is persistent. The outer element is named
		/// after the descriptor, and its id and filtered name go in attributes.
		/// </summary>
		public override void ToXml(XmlWriter writer, bool ignorePracticians = false)
		{
			if (m_descriptor != null)
			{
				if (m_descriptor.Persistent)
				{
					writer.WriteStartElement(m_descriptor?.Name);

					writer.WriteAttributeString("id", m_descriptor.Id.ToString("N"));
					writer.WriteAttributeString("name", m_descriptor.FilteredName);

                    // A null or empty list is written as an element with is_null="true" and no
                    // children, which FromXml then skips.
                    if (listGroupes == null || !listGroupes.Any())//ne peut pas avoir de groupe
					{
						writer.WriteStartElement("timeLine_groupes");
						writer.WriteAttributeString("is_null", "true");
						writer.WriteEndElement();
					}
					else
					{
						writer.WriteStartElement("timeLine_groupes");
						foreach (TimelineGroupe gr in listGroupes)
						{
							writer.WriteStartElement("timeLine_groupe");
							// On an int, "N" applies culture number formatting with two decimals;
							// with the invariant culture, 12 becomes "12.00". This is why FromXml
							// reads ids through Double.Parse before Convert.ToInt32.
							writer.WriteAttributeString("idGrp", gr.Id.ToString("N"));
							writer.WriteString(gr.Contenu);
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}

					if (listElements == null || !listElements.Any())//ne peut pas avoir d'éléments
					{
						writer.WriteStartElement("timeLine_elements");
						writer.WriteAttributeString("is_null", "true");
						writer.WriteEndElement();
					}
					else
					{
						writer.WriteStartElement("timeLine_elements");
						foreach (TimelineElement elm in listElements)
						{
							writer.WriteStartElement("timeLine_element");
							writer.WriteAttributeString("idElem", elm.Id.ToString("N"));
							writer.WriteAttributeString("idGrp", elm.IdGroupe.ToString("N"));
							writer.WriteAttributeString("dateDebut", elm.DateDebut.ToString("o"));
							// An element without an end date still writes one, and it is
							// DateTime.MinValue in round-trip format if DateFin was never
							// assigned.
							writer.WriteAttributeString("dateFin", elm.DateFin.ToString("o"));
							writer.WriteAttributeString("titre", elm.Titre);
							writer.WriteAttributeString("couleurTexte", elm.CouleurTexte.HasValue ? elm.CouleurTexte.ToString() : "");
							writer.WriteAttributeString("couleurFond", elm.CouleurFond.HasValue ? elm.CouleurFond.ToString() : "");
							writer.WriteString(elm.Contenu);
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}

					if (listOptions == null || !listOptions.Any())//ne peut pas avoir d'options
                    {
						writer.WriteStartElement("timeLine_options");
						writer.WriteAttributeString("is_null", "true");
						writer.WriteEndElement();
						
					}
					else
					{
						writer.WriteStartElement("timeLine_options");

						foreach (TimelineOption op in listOptions)
						{
							writer.WriteStartElement("timeLine_option");
							writer.WriteString(op.TriGroupe);
							writer.WriteEndElement();

						}
						writer.WriteEndElement();
					}

					writer.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// Reads nothing unless the element has an id attribute. The descriptor is not changed
		/// here. Only the lists are rebuilt from the child sections.
		/// </summary>
		public override void FromXml(XmlElement element)
		{
			if (element.HasAttribute("id"))
			{
				if (element.HasChildNodes)
				{
					foreach (XmlNode node in element.ChildNodes)
					{
						if (string.Equals(node.Name, "timeLine_groupes"))
						{
							if (node.HasChildNodes)
							{
								// A list is reset only when its section has children. An is_null
								// section therefore leaves the list as it was before this call.
								listGroupes = null;
								foreach (XmlNode node_groupe in node.ChildNodes)
								{
									// Reverses ToXml's "N" format: "12.00" is parsed as the double
									// 12, then converted to the int 12.
									int idGrp = Convert.ToInt32(Double.Parse(node_groupe.Attributes["idGrp"].Value));
									string contenuGrp = node_groupe.InnerText;

									AddGroupe(idGrp, contenuGrp);

								}
							}
						}

						if (string.Equals(node.Name, "timeLine_elements"))
						{
							if (node.HasChildNodes)
							{
								listElements = null;
								foreach (XmlNode node_element in node.ChildNodes)
								{
									int idElem = Convert.ToInt32(Double.Parse(node_element.Attributes["idElem"].Value));
									int idGrp = Convert.ToInt32(Double.Parse(node_element.Attributes["idGrp"].Value));
									string contenuElm = node_element.InnerText;

									DateTime dateDebut = DateTime.Parse(node_element.Attributes["dateDebut"].Value);
									DateTime dateFin = DateTime.Parse(node_element.Attributes["dateFin"].Value);
									string titre = node_element.Attributes["titre"].Value;
									Couleur? couleurTxt = null;
									Couleur? couleurFnd = null;
									// Colours are optional. A missing attribute, or the empty
									// string ToXml writes for no colour, fails the check and
									// leaves the colour null.
									if (node_element.Attributes["couleurTexte"] != null && Enum.TryParse(node_element.Attributes["couleurTexte"].Value, out Couleur couleurTxt_))
									{
										couleurTxt = couleurTxt_;
									}
									if (node_element.Attributes["couleurFond"] != null && Enum.TryParse(node_element.Attributes["couleurFond"].Value, out Couleur couleurFnd_))
									{
										couleurFnd = couleurFnd_;
									}

									AddElement(idElem, idGrp, contenuElm, dateDebut, dateFin, titre, couleurTxt, couleurFnd);
								}
							}

						}

						if (string.Equals(node.Name, "timeLine_options"))
						{
							if (node.HasChildNodes)
							{
								listOptions = null;
								foreach (XmlNode node_options in node.ChildNodes)
								{
									string triGroupe = node_options.InnerText;

									AddOption(triGroupe);
								}
							}
						}
					}
				}

			}

		}

		protected override void InternalValidate()
		{
			//ne fait rien


		}
        #endregion

        #region Appelées par Model et ModelFieldEditorBase

        internal override void GetPatientContextValues(EditionContext context, List<PatientContextValue> values)
		{
			//ne fait rien
		}

		/// <summary>
		/// Adds this field's descriptor id, if any, to the caller's set. A null descriptor adds
		/// nothing.
		/// </summary>
		internal override void GetTimeLineFields(HashSet<Guid> ids)
		{
			if (m_descriptor != null && !ids.Contains(m_descriptor.Id))
            {
				ids.Add(m_descriptor.Id);
			}
		}

		internal override void Init(EditionContext context)
		{
			//ne fait rien
		}

		internal override void ResetFieldValues(bool resetMultipleInsertion)
		{
			//ne fait rien
		}

		#endregion

		/// <summary>
		/// Builds the JSON by string concatenation, and all text values pass through
		/// EscapeJsonString. The output is
		/// {"TimeLine":{"Groupes":[…],"Elements":[…],"Options":{…}}}, which is the shape SetData
		/// expects to unwrap.
		/// </summary>
		public String GetJson()
		{
			
			List<String> stringsGrp = new List<String>();
			List<String> stringsElm = new List<String>();
			String option = "";

			if (listGroupes != null)
			{
				foreach (Contracts.TimelineGroupe grp in listGroupes)
				{
					String objGrpe = "{"+ "\"id\":" +"\"" +grp.Id +"\""+ ",\"Contenu\"" + ":"  +"\"" +EscapeJsonString(grp.Contenu) +"\"" + "}";
					// Groups whose serialized text is identical are written once.
					if (!stringsGrp.Contains(objGrpe))
						stringsGrp.Add(objGrpe);
				}
			}
			
			string strGroupes = string.Join(",", stringsGrp.ToArray());

			if (listElements != null)
			{
				foreach (Contracts.TimelineElement elm in listElements)
				{
					List<String> attributeElm = new List<String>();

					// An IdGroupe above zero links the element to its group. Zero or below makes
					// it a background item with no group.
					if (elm.IdGroupe > 0)
						attributeElm.Add("\"IdGroupe\":" + "\"" + elm.IdGroupe + "\"");
					else
						attributeElm.Add("\"Type\": \"background\"");

					attributeElm.Add("\"DateDebut\"" + ":" + "\"" + elm.DateDebut.ToString("yyyy-MM-dd") + "\"");
					attributeElm.Add("\"Contenu\"" + ":" + "\"" + EscapeJsonString(elm.Contenu) + "\"");

					// Dates are written as yyyy-MM-dd, so the time of day is dropped. An end date
					// equal to DateTime.MinValue counts as absent and is omitted.
					if (elm.DateFin > DateTime.MinValue)
						attributeElm.Add("\"DateFin\"" + ":" + "\"" + elm.DateFin.ToString("yyyy-MM-dd") + "\"");
					if (elm.CouleurTexte != null)
						attributeElm.Add("\"CouleurTexte\"" + ":" + "\"" + elm.CouleurTexte.ToString() + "\"");
					if (elm.CouleurFond != null)
						attributeElm.Add("\"CouleurFond\"" + ":" + "\"" + elm.CouleurFond.ToString() + "\"");
					attributeElm.Add("\"Titre\"" + ":" + "\"" + EscapeJsonString(elm.Titre) + "\"");



					String objElm = "{" + string.Join(",", attributeElm) + "}";
					
					stringsElm.Add(objElm);
				}

			}
			
			string strElements = string.Join(",", stringsElm);

			// With no options, the sort defaults to "order". Otherwise all options are joined with
			// commas into one TriGroupe string.
			if (listOptions == null || !listOptions.Any())
			{
				option += "{" + "\"TriGroupe\":\"order\"" + "}";
			}
			else
				option = option + "{" + "\"TriGroupe\":" + "\"" + EscapeJsonString(string.Join(",", listOptions)) + "\"" + "}";

			return "{" + "\"TimeLine\"" +  ":" + "{"+ "\"Groupes\"" + ":" + "[" + strGroupes  +"]" +"," + "\"Elements\"" + ":" + "[" +strElements +"]" +"," + "\"Options\"" + ":" +option + "}" + "}";
		}

		private static string EscapeJsonString(string text)
		{
			if (text == null)
				return "";

			StringBuilder sb = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				switch (c)
				{
					case '"': sb.Append("\\\""); break;
					case '\\': sb.Append("\\\\"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '\t': sb.Append("\\t"); break;
					default:
						if (c < ' ' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
							sb.Append("\\u").Append(((int)c).ToString("x4"));
						else
							sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}

	}
}
