/*
 * Describes a multi-line rich text form element. It reads its settings from the form definition
 * XML, writes them as attributes of an fm-multipleline-richtextbox element for the browser, and
 * converts the bound rich text field's HTML into printable text for PDF output. The PDF path runs
 * InternalGeneratePdf, then GetXmlDocument, which calls EncodeBeforeLoadXml to escape everything
 * except a fixed set of tags before parsing, then GenerateInlines over each child of the parsed
 * root. GenerateInlines carries inherited formatting in the m_context stack of RichTextContext
 * values: each node copies the top entry, applies its own tag or style, pushes that copy while its
 * children are walked, and pops it afterwards. Style colors pass through ConvertToPrintingColor,
 * which dispatches to hex, rgb() or named-color parsing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using Forms.Printing;
using Forms.Module.Common.Model;
using System.Net;

namespace Forms.Module.Common.Entities
{
    public sealed class MultipleLineRichTextBoxElement
        : SingleValueSourceElement
    {
        #region Fields

        /// <summary>
        /// Optional second binding. GenerateHtmlContent emits it as fm-plain-text-value only when
        /// it is a ModelValueSource and the main Value is one too.
        /// </summary>
        private ValueSource m_PlainTextValue;
        /// <summary>
        /// Fixed height written as fm-height and returned by GetHeight. ReadData defaults it to 100
        /// when the XML gives none.
        /// </summary>
        private int m_Height;
        private bool m_AutoHeight;
        /// <summary>
        /// Only the French text of HintText and UsageText reaches the HTML, and only when that text
        /// is neither null nor empty.
        /// </summary>
        private TranslatedString m_HintText;
        private TranslatedString m_UsageText;
        private bool m_IsSpellCheckerEnabled;
        /// <summary>
        /// Optional condition. When set it is written as fm-enable in its Angular expression form;
        /// when null, no fm-enable attribute is written.
        /// </summary>
        private Expression m_IsEnable;
        /// <summary>
        /// Toolbar switches, all defaulting to true in ReadData. GenerateHtmlContent writes each
        /// one as an attribute set to "true" only when it is on and Value is a ModelValueSource, so
        /// an absent attribute is how off is expressed.
        /// </summary>
        private bool m_EnableTextFormat;
        private bool m_EnableTextSize;
        private bool m_EnableTextFontColor;
        private bool m_EnableTextHighlightColor;
        private bool m_EnableTextList;
        private bool m_EnableTextIndent;
        private bool m_EnableTextIndexExponent;
        private bool m_EnableTextJustify;
        /// <summary>
        /// Written as fm-change, but only when both the call and its Function are non-null.
        /// </summary>
        private FunctionCall m_OnLostFocus;
        /// <summary>
        /// Null until ReadData or the setter assigns it. ReadData stores an empty array when the
        /// XML has none.
        /// </summary>
        private KeyEventFunctionCall[] m_OnKeyDownFunctions;

        #endregion

        #region Initialization

        /// <summary>
        /// Leaves every field at its default until ReadData runs. The entity map and id go straight
        /// to the base class.
        /// </summary>
        internal MultipleLineRichTextBoxElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        /// <summary>
        /// Passes the parent up to the base, then makes this element the parent of each child
        /// entity it holds. Null children are skipped, but the key-down array is iterated directly,
        /// so it must already be assigned, as ReadData does.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
            if (m_PlainTextValue != null) m_PlainTextValue.SetParent(this);
            if (m_HintText != null) m_HintText.SetParent(this);
            if (m_UsageText != null) m_UsageText.SetParent(this);
            if (m_IsEnable != null) m_IsEnable.SetParent(this);
            if (m_OnLostFocus != null) m_OnLostFocus.SetParent(this);
            foreach (var function in m_OnKeyDownFunctions) function.SetParent(this);
        }

        /// <summary>
        /// Reads every setting by its XML name with a fallback default, then lets the base class
        /// read its own data last. Defaults are: Height 100, AutoHeight false, spell checking and
        /// every toolbar switch true, optional entities null and the key-down list empty.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_PlainTextValue = Entity.ReadEntity<ValueSource>(this, entities, element, "PlainTextValue", null);
            m_Height = Entity.ReadInt(this, entities, element, "Height", 100);
            m_AutoHeight = Entity.ReadBool(this, entities, element, "AutoHeight", false);
            m_HintText = Entity.ReadEntity<TranslatedString>(this, entities, element, "HintText", null);
            m_UsageText = Entity.ReadEntity<TranslatedString>(this, entities, element, "UsageText", null);
            m_IsSpellCheckerEnabled = Entity.ReadBool(this, entities, element, "IsSpellCheckerEnabled", true);
            m_IsEnable = Entity.ReadEntity<Expression>(this, entities, element, "IsEnable", null);
            m_EnableTextFormat = Entity.ReadBool(this, entities, element, "EnableTextFormat", true);
            m_EnableTextSize = Entity.ReadBool(this, entities, element, "EnableTextSize", true);
            m_EnableTextFontColor = Entity.ReadBool(this, entities, element, "EnableTextFontColor", true);
            m_EnableTextHighlightColor = Entity.ReadBool(this, entities, element, "EnableTextHighlightColor", true);
            m_EnableTextList = Entity.ReadBool(this, entities, element, "EnableTextList", true);
            m_EnableTextIndent = Entity.ReadBool(this, entities, element, "EnableTextIndent", true);

            m_EnableTextIndexExponent = Entity.ReadBool(this, entities, element, "EnableTextIndexExponent", true);
            m_EnableTextJustify = Entity.ReadBool(this, entities, element, "EnableTextJustify", true);

            m_OnLostFocus = Entity.ReadEntity<FunctionCall>(this, entities, element, "OnLostFocus", null);
            // An empty array rather than null, so SetParent can loop over it without a null check.
            m_OnKeyDownFunctions = Entity.ReadEntities<KeyEventFunctionCall>(this, entities, element, "OnKeyDownFunctions", new KeyEventFunctionCall[0]);
            base.ReadData(entities, element);
        }

        #endregion

        #region Accessors

        public ValueSource PlainTextValue
        {
            get
            {
                return m_PlainTextValue;
            }
            set
            {
                m_PlainTextValue = value;
            }
        }

        public int Height
        {
            get
            {
                return m_Height;
            }
            set
            {
                m_Height = value;
            }
        }

        public bool AutoHeight
        {
            get
            {
                return m_AutoHeight;
            }
            set
            {
                m_AutoHeight = value;
            }
        }

        public TranslatedString HintText
        {
            get
            {
                return m_HintText;
            }
            set
            {
                m_HintText = value;
            }
        }

        public TranslatedString UsageText
        {
            get
            {
                return m_UsageText;
            }
            set
            {
                m_UsageText = value;
            }
        }

        public bool IsSpellCheckerEnabled
        {
            get
            {
                return m_IsSpellCheckerEnabled;
            }
            set
            {
                m_IsSpellCheckerEnabled = value;
            }
        }

        public Expression IsEnable
        {
            get
            {
                return m_IsEnable;
            }
            set
            {
                m_IsEnable = value;
            }
        }

        public bool EnableTextFormat
        {
            get
            {
                return m_EnableTextFormat;
            }
            set
            {
                m_EnableTextFormat = value;
            }
        }

        public bool EnableTextSize
        {
            get
            {
                return m_EnableTextSize;
            }
            set
            {
                m_EnableTextSize = value;
            }
        }

        public bool EnableTextFontColor
        {
            get
            {
                return m_EnableTextFontColor;
            }
            set
            {
                m_EnableTextFontColor = value;
            }
        }

        public bool EnableTextHighlightColor
        {
            get
            {
                return m_EnableTextHighlightColor;
            }
            set
            {
                m_EnableTextHighlightColor = value;
            }
        }

        public bool EnableTextList
        {
            get
            {
                return m_EnableTextList;
            }
            set
            {
                m_EnableTextList = value;
            }
        }

        public bool EnableTextIndent
        {
            get
            {
                return m_EnableTextIndent;
            }
            set
            {
                m_EnableTextIndent = value;
            }
        }

        public bool EnableTextIndexExponent
        {
            get
            {
                return m_EnableTextIndexExponent;
            }
            set
            {
                m_EnableTextIndexExponent = value;
            }
        }

        public bool EnableTextJustify
        {
            get
            {
                return m_EnableTextJustify;
            }
            set
            {
                m_EnableTextJustify = value;
            }
        }

        public FunctionCall OnLostFocus
        {
            get
            {
                return m_OnLostFocus;
            }
            set
            {
                m_OnLostFocus = value;
            }
        }

        public KeyEventFunctionCall[] OnKeyDownFunctions
        {
            get
            {
                return m_OnKeyDownFunctions;
            }
            set
            {
                m_OnKeyDownFunctions = value;
            }
        }

        /// <summary>
        /// A fixed default width of 300 whatever the content. The width actually used when
        /// rendering arrives as availableWidth.
        /// </summary>
        public override int? DefaultWidth
        {
            get { return 300; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns the configured Height even when AutoHeight is on. Auto sizing is only signalled
        /// to the browser, through fm-auto-height.
        /// </summary>
        public override int GetHeight()
        {
            return Height;
        }

        /// <summary>
        /// Génère le document xml du contenu du rich text box
        /// </summary>
        /// <param name="html">Le contenu du rich text box</param>
        public static XmlDocument GetXmlDocument(string html)
        {
            // Any exception in encoding or parsing, including a null html that fails inside
            // EncodeBeforeLoadXml, is swallowed and reported as a null document.
            // InternalGeneratePdf treats that as nothing to print.
            try
            {
                string htmlEncoded = EncodeBeforeLoadXml(html);
                // Wrapping in a root element lets a value with several top-level nodes, such as
                // "<p>a</p><p>b</p>", parse as one XML document. Inserting at Length on the next
                // line appends.
                htmlEncoded = htmlEncoded.Insert(0, "<root>");
                htmlEncoded = htmlEncoded.Insert(htmlEncoded.Length, "</root>");
                // The DOCTYPE is inserted at position 0 after the root wrap so that it precedes
                // the document element, as XML requires. Its internal subset declares the named
                // entities from ENTITIES_DEFINITION so references to them are defined for LoadXml.
                htmlEncoded = htmlEncoded.Insert(0, string.Format("<!DOCTYPE html [ {0} ] >", ENTITIES_DEFINITION));

                var xmlDocument = new System.Xml.XmlDocument();
                // With no resolver, LoadXml fetches no external resources named in the markup;
                // only the inline entity declarations are available.
                xmlDocument.XmlResolver = null;
                xmlDocument.LoadXml(htmlEncoded);

                return xmlDocument;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Effectue un encodage d'une portion du string passé en paramètre avant de charger le document xml,
        /// On encode le contenu dans les balises qui ont attributs comme span afin de pouvoir convertir plus tard les informations contenu dans ces balises.
        /// </summary>
        /// <param name="html">Le contenu du rich text box</param>
        public static string EncodeBeforeLoadXml(string html)
        {
            // On rajoute un saut de ligne après la fin de la balise ul, li, ol
            html = html.Replace("<ul>", "||ul||").Replace("</ul>", "||/ul||<br/>");
            // The "<br/>" appended after each closing list tag puts the following content on a new
            // line in print, because GenerateInlines turns br into a LineBreak. Every closing li
            // gets one, so each list item ends its line.
            html = html.Replace("<li>", "||li||").Replace("</li>", "||/li||<br/>");
            html = html.Replace("<ol>", "||ol||").Replace("</ol>", "||/ol||<br/>");

            // On ajoute un espace vide entre les balises pour pouvoir effectuer une conversion
            html = html.Replace("<sub>", "||sub||").Replace("</sub>", "||/sub||");
            html = html.Replace("<p>", "||p||").Replace("</p>", "||/p||");
            html = html.Replace("<strong>", "||strong||").Replace("</strong>", "||/strong||");
            html = html.Replace("<em>", "||em||").Replace("</em>", "||/em||");
            html = html.Replace("<s>", "||s||").Replace("</s>", "||/s||");
            html = html.Replace("<sup>", "||sup||").Replace("</sup>", "||/sup||");
            html = html.Replace("<div>", "||div||").Replace("</div>", "||/div||");
            // This runs after the list replacements so that the "<br/>" they appended is marked as
            // well and survives the encode. Only these two spellings are kept; a bare "<br>" is
            // not matched and becomes escaped text.
            html = html.Replace("<br/>", "||br/||").Replace("<br />", "||br /||");
            // These two exact forms of a break carrying _moz_dirty are marked here and written
            // back self-closed further down, since the unclosed form is not well-formed XML.
            html = html.Replace("<br _moz_dirty=\"\">", "||br _moz_dirty=v||").Replace("<br _moz_dirty=\"true\">", "||br _moz_dirty=t||");


            // On effectue un encodage de la portion du string correspondant à l'attribut style afin que le parsing avec xmldocument fonctionne
            html = html.Replace("<span style=\"", "||span style").Replace("</span>", "||/span||").Replace("<div style=\"", "||div style").Replace("<p style=\"", "||p style").Replace(";\">", ";||;");
            // The known tags were swapped for "||tag||" markers first, so this encode only escapes
            // the user's text. HtmlEncode leaves '|' alone, which is why the markers survive it.
            // The lines below turn the markers back into real tags. Example: "<p>a<b</p>" becomes
            // "||p||a<b||/p||", then "||p||a&lt;b||/p||", then "<p>a&lt;b</p>". Any tag that is
            // not in these lists, such as a bare "<span>" or "<u>", stays escaped and ends up as
            // text.
            html = WebUtility.HtmlEncode(html);
            // Styled opening tags are restored only when the attribute value ends with ';'
            // directly before the closing quote, which is the pattern marked earlier. Example:
            // '<span style="color:red;">x</span>' round-trips unchanged, while '<span
            // style="color:red">' keeps its quote and '>' escaped, and the load in GetXmlDocument
            // can then fail.
            html = html.Replace(";||;", ";\">").Replace("||span style", "<span style=\"").Replace("||div style", "<div style=\"").Replace("||p style", "<p style=\"").Replace("||/span||", "</span>");
            html = html.Replace("||br _moz_dirty=v||", "<br _moz_dirty=\"\" />").Replace("||br _moz_dirty=t||", "<br _moz_dirty=\"true\" />");


            html = html.Replace("||br/||", "<br/>").Replace("||br /||", "<br />");
            html = html.Replace("||p||", "<p>").Replace("||/p||", "</p>");
            html = html.Replace("||strong||", "<strong>").Replace("||/strong||", "</strong>");
            // From here on, the restored closing tags for s, div, sup, em, ul, li, ol and sub
            // carry a leading space. So "||em||a||/em||" becomes "<em>a </em>", and the printed
            // text gains a space after the formatted run; p and strong close without one.
            html = html.Replace("||s||", "<s>").Replace("||/s||", " </s>");
            html = html.Replace("||div||", "<div>").Replace("||/div||", " </div>");
            html = html.Replace("||sup||", "<sup>").Replace("||/sup||", " </sup>");
            html = html.Replace("||em||", "<em>").Replace("||/em||", " </em>");
            html = html.Replace("||ul||", "<ul>").Replace("||/ul||", " </ul>");
            html = html.Replace("||li||", "<li>").Replace("||/li||", " </li>");
            html = html.Replace("||ol||", "<ol>").Replace("||/ol||", " </ol>");
            html = html.Replace("||sub||", "<sub>").Replace("||/sub||", " </sub>");

            // The result is still a fragment with no single root. GetXmlDocument adds the root
            // element and the DTD before parsing.
            return html;
        }

        /// <summary>
        /// Internal DTD subset used by GetXmlDocument: one entity declaration per named character,
        /// each mapped to a numeric character reference, so named references in the markup are
        /// defined when XmlDocument parses it.
        /// </summary>
        private static string ENTITIES_DEFINITION
        {
            get
            {
                return "<!ENTITY amp \"&#38;\"> <!ENTITY gt \"&#62;\"> <!ENTITY lt \"&#60;\"> <!ENTITY quot \"&#34;\"> <!ENTITY acute \"&#180;\"> <!ENTITY cedil \"&#184;\"> <!ENTITY circ \"&#710;\"> <!ENTITY macr \"&#175;\"> <!ENTITY middot \"&#183;\"> <!ENTITY tilde \"&#732;\"> <!ENTITY uml \"&#168;\"> <!ENTITY Aacute \"&#193;\"> <!ENTITY aacute \"&#225;\"> <!ENTITY Acirc \"&#194;\"> <!ENTITY acirc \"&#226;\"> <!ENTITY AElig \"&#198;\"> <!ENTITY aelig \"&#230;\"> <!ENTITY Agrave \"&#192;\"> <!ENTITY agrave \"&#224;\"> <!ENTITY Aring \"&#197;\"> <!ENTITY aring \"&#229;\"> <!ENTITY Atilde \"&#195;\"> <!ENTITY atilde \"&#227;\"> <!ENTITY Auml \"&#196;\"> <!ENTITY auml \"&#228;\"> <!ENTITY Ccedil \"&#199;\"> <!ENTITY ccedil \"&#231;\"> <!ENTITY Eacute \"&#201;\"> <!ENTITY eacute \"&#233;\"> <!ENTITY Ecirc \"&#202;\"> <!ENTITY ecirc \"&#234;\"> <!ENTITY Egrave \"&#200;\"> <!ENTITY egrave \"&#232;\"> <!ENTITY ETH \"&#208;\"> <!ENTITY eth \"&#240;\"> <!ENTITY Euml \"&#203;\"> <!ENTITY euml \"&#235;\"> <!ENTITY Iacute \"&#205;\"> <!ENTITY iacute \"&#237;\"> <!ENTITY Icirc \"&#206;\"> <!ENTITY icirc \"&#238;\"> <!ENTITY Igrave \"&#204;\"> <!ENTITY igrave \"&#236;\"> <!ENTITY Iuml \"&#207;\"> <!ENTITY iuml \"&#239;\"> <!ENTITY Ntilde \"&#209;\"> <!ENTITY ntilde \"&#241;\"> <!ENTITY Oacute \"&#211;\"> <!ENTITY oacute \"&#243;\"> <!ENTITY Ocirc \"&#212;\"> <!ENTITY ocirc \"&#244;\"> <!ENTITY OElig \"&#338;\"> <!ENTITY oelig \"&#339;\"> <!ENTITY Ograve \"&#210;\"> <!ENTITY ograve \"&#242;\"> <!ENTITY Oslash \"&#216;\"> <!ENTITY oslash \"&#248;\"> <!ENTITY Otilde \"&#213;\"> <!ENTITY otilde \"&#245;\"> <!ENTITY Ouml \"&#214;\"> <!ENTITY ouml \"&#246;\"> <!ENTITY Scaron \"&#352;\"> <!ENTITY scaron \"&#353;\"> <!ENTITY szlig \"&#223;\"> <!ENTITY THORN \"&#222;\"> <!ENTITY thorn \"&#254;\"> <!ENTITY Uacute \"&#218;\"> <!ENTITY uacute \"&#250;\"> <!ENTITY Ucirc \"&#219;\"> <!ENTITY ucirc \"&#251;\"> <!ENTITY Ugrave \"&#217;\"> <!ENTITY ugrave \"&#249;\"> <!ENTITY Uuml \"&#220;\"> <!ENTITY uuml \"&#252;\"> <!ENTITY Yacute \"&#221;\"> <!ENTITY yacute \"&#253;\"> <!ENTITY yuml \"&#255;\"> <!ENTITY Yuml \"&#376;\"> <!ENTITY cent \"&#162;\"> <!ENTITY curren \"&#164;\"> <!ENTITY euro \"&#8364;\"> <!ENTITY pound \"&#163;\"> <!ENTITY yen \"&#165;\"> <!ENTITY brvbar \"&#166;\"> <!ENTITY bull \"&#8226;\"> <!ENTITY copy \"&#169;\"> <!ENTITY dagger \"&#8224;\"> <!ENTITY Dagger \"&#8225;\"> <!ENTITY frasl \"&#8260;\"> <!ENTITY hellip \"&#8230;\"> <!ENTITY iexcl \"&#161;\"> <!ENTITY image \"&#8465;\"> <!ENTITY iquest \"&#191;\"> <!ENTITY lrm \"&#8206;\"> <!ENTITY mdash \"&#8212;\"> <!ENTITY ndash \"&#8211;\"> <!ENTITY not \"&#172;\"> <!ENTITY oline \"&#8254;\"> <!ENTITY ordf \"&#170;\"> <!ENTITY ordm \"&#186;\"> <!ENTITY para \"&#182;\"> <!ENTITY permil \"&#8240;\"> <!ENTITY prime \"&#8242;\"> <!ENTITY Prime \"&#8243;\"> <!ENTITY real \"&#8476;\"> <!ENTITY reg \"&#174;\"> <!ENTITY rlm \"&#8207;\"> <!ENTITY sect \"&#167;\"> <!ENTITY shy \"&#173;\"> <!ENTITY sup1 \"&#185;\"> <!ENTITY trade \"&#8482;\"> <!ENTITY weierp \"&#8472;\"> <!ENTITY bdquo \"&#8222;\"> <!ENTITY laquo \"&#171;\"> <!ENTITY ldquo \"&#8220;\"> <!ENTITY lsaquo \"&#8249;\"> <!ENTITY lsquo \"&#8216;\"> <!ENTITY raquo \"&#187;\"> <!ENTITY rdquo \"&#8221;\"> <!ENTITY rsaquo \"&#8250;\"> <!ENTITY rsquo \"&#8217;\"> <!ENTITY sbquo \"&#8218;\"> <!ENTITY emsp \"&#8195;\"> <!ENTITY ensp \"&#8194;\"> <!ENTITY nbsp \"&#160;\"> <!ENTITY thinsp \"&#8201;\"> <!ENTITY zwj \"&#8205;\"> <!ENTITY zwnj \"&#8204;\"> <!ENTITY deg \"&#176;\"> <!ENTITY divide \"&#247;\"> <!ENTITY frac12 \"&#189;\"> <!ENTITY frac14 \"&#188;\"> <!ENTITY frac34 \"&#190;\"> <!ENTITY ge \"&#8805;\"> <!ENTITY le \"&#8804;\"> <!ENTITY minus \"&#8722;\"> <!ENTITY sup2 \"&#178;\"> <!ENTITY sup3 \"&#179;\"> <!ENTITY times \"&#215;\"> <!ENTITY alefsym \"&#8501;\"> <!ENTITY and \"&#8743;\"> <!ENTITY ang \"&#8736;\"> <!ENTITY asymp \"&#8776;\"> <!ENTITY cap \"&#8745;\"> <!ENTITY cong \"&#8773;\"> <!ENTITY cup \"&#8746;\"> <!ENTITY empty \"&#8709;\"> <!ENTITY equiv \"&#8801;\"> <!ENTITY exist \"&#8707;\"> <!ENTITY fnof \"&#402;\"> <!ENTITY forall \"&#8704;\"> <!ENTITY infin \"&#8734;\"> <!ENTITY int \"&#8747;\"> <!ENTITY isin \"&#8712;\"> <!ENTITY lang \"&#9001;\"> <!ENTITY lceil \"&#8968;\"> <!ENTITY lfloor \"&#8970;\"> <!ENTITY lowast \"&#8727;\"> <!ENTITY micro \"&#181;\"> <!ENTITY nabla \"&#8711;\"> <!ENTITY ne \"&#8800;\"> <!ENTITY ni \"&#8715;\"> <!ENTITY notin \"&#8713;\"> <!ENTITY nsub \"&#8836;\"> <!ENTITY oplus \"&#8853;\"> <!ENTITY or \"&#8744;\"> <!ENTITY otimes \"&#8855;\"> <!ENTITY part \"&#8706;\"> <!ENTITY perp \"&#8869;\"> <!ENTITY plusmn \"&#177;\"> <!ENTITY prod \"&#8719;\"> <!ENTITY prop \"&#8733;\"> <!ENTITY radic \"&#8730;\"> <!ENTITY rang \"&#9002;\"> <!ENTITY rceil \"&#8969;\"> <!ENTITY rfloor \"&#8971;\"> <!ENTITY sdot \"&#8901;\"> <!ENTITY sim \"&#8764;\"> <!ENTITY sub \"&#8834;\"> <!ENTITY sube \"&#8838;\"> <!ENTITY sum \"&#8721;\"> <!ENTITY sup \"&#8835;\"> <!ENTITY supe \"&#8839;\"> <!ENTITY there4 \"&#8756;\"> <!ENTITY Alpha \"&#913;\"> <!ENTITY alpha \"&#945;\"> <!ENTITY Beta \"&#914;\"> <!ENTITY beta \"&#946;\"> <!ENTITY Chi \"&#935;\"> <!ENTITY chi \"&#967;\"> <!ENTITY Delta \"&#916;\"> <!ENTITY delta \"&#948;\"> <!ENTITY Epsilon \"&#917;\"> <!ENTITY epsilon \"&#949;\"> <!ENTITY Eta \"&#919;\"> <!ENTITY eta \"&#951;\"> <!ENTITY Gamma \"&#915;\"> <!ENTITY gamma \"&#947;\"> <!ENTITY Iota \"&#921;\"> <!ENTITY iota \"&#953;\"> <!ENTITY Kappa \"&#922;\"> <!ENTITY kappa \"&#954;\"> <!ENTITY Lambda \"&#923;\"> <!ENTITY lambda \"&#955;\"> <!ENTITY Mu \"&#924;\"> <!ENTITY mu \"&#956;\"> <!ENTITY Nu \"&#925;\"> <!ENTITY nu \"&#957;\"> <!ENTITY Omega \"&#937;\"> <!ENTITY omega \"&#969;\"> <!ENTITY Omicron \"&#927;\"> <!ENTITY omicron \"&#959;\"> <!ENTITY Phi \"&#934;\"> <!ENTITY phi \"&#966;\"> <!ENTITY Pi \"&#928;\"> <!ENTITY pi \"&#960;\"> <!ENTITY piv \"&#982;\"> <!ENTITY Psi \"&#936;\"> <!ENTITY psi \"&#968;\"> <!ENTITY Rho \"&#929;\"> <!ENTITY rho \"&#961;\"> <!ENTITY Sigma \"&#931;\"> <!ENTITY sigma \"&#963;\"> <!ENTITY sigmaf \"&#962;\"> <!ENTITY Tau \"&#932;\"> <!ENTITY tau \"&#964;\"> <!ENTITY Theta \"&#920;\"> <!ENTITY theta \"&#952;\"> <!ENTITY thetasym \"&#977;\"> <!ENTITY upsih \"&#978;\"> <!ENTITY Upsilon \"&#933;\"> <!ENTITY upsilon \"&#965;\"> <!ENTITY Xi \"&#926;\"> <!ENTITY xi \"&#958;\"> <!ENTITY Zeta \"&#918;\"> <!ENTITY zeta \"&#950;\"> <!ENTITY crarr \"&#8629;\"> <!ENTITY darr \"&#8595;\"> <!ENTITY dArr \"&#8659;\"> <!ENTITY harr \"&#8596;\"> <!ENTITY hArr \"&#8660;\"> <!ENTITY larr \"&#8592;\"> <!ENTITY lArr \"&#8656;\"> <!ENTITY rarr \"&#8594;\"> <!ENTITY rArr \"&#8658;\"> <!ENTITY uarr \"&#8593;\"> <!ENTITY uArr \"&#8657;\"> <!ENTITY clubs \"&#9827;\"> <!ENTITY diams \"&#9830;\"> <!ENTITY hearts \"&#9829;\"> <!ENTITY spades \"&#9824;\"> <!ENTITY loz \"&#9674;\"> ";
            }
        }

        /// <summary>
        /// Produces printable content only for a ModelValueSource bound to a RichTextModelField
        /// whose editor holds non-empty HTML that parses. Every other case returns null, which
        /// leaves nothing for this element in the PDF.
        /// </summary>
        protected override Forms.Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Forms.Module.Common.Model.ModelEditorBase model, int availableWidth)
        {
            if (Value is ModelValueSource)
            {
                var mdlValueSource = (ModelValueSource)Value;
                if (mdlValueSource.Field != null)
                {
                    var field = mdlValueSource.Field;
                    if (field is RichTextModelField)
                    {
                        // Finds the editor whose Descriptor is this same field object; the casts
                        // to object force a reference comparison rather than any overloaded ==.
                        // First throws when no editor matches, and the cast throws if the match is
                        // not a RichTextModelFieldEditor.
                        var editor = (RichTextModelFieldEditor)model.Fields.Where(f => (object)f.Descriptor == (object)field).First();

                        // An empty or null value prints nothing, and no parsing is attempted.
                        if (string.IsNullOrEmpty(editor.Value))
                        {
                            return null;
                        }
                        else
                        {

                            var document = GetXmlDocument(editor.Value);
                            // A value that fails to encode or parse also prints nothing rather
                            // than raising an error.
                            if (document == null)
                            {
                                return null;
                            }
                            // The root element itself is not walked, only its children, so the
                            // wrapper added by GetXmlDocument yields no inlines. Each child is
                            // walked depth first, appending to one shared list in document order.
                            var root = document.DocumentElement;

                            var inlines = new List<Inline>();

                            foreach (XmlNode item in root.ChildNodes)
                            {
                                GenerateInlines(printingContext, item, inlines);
                            }

                            // All runs go into a single left-aligned Text that uses the normal
                            // font and the theme text size as defaults. That Text is wrapped in a
                            // Border with the theme's input background color.
                            return new Border(new Text(inlines.ToArray(), printingContext.NormalFont, false, Theme.TextSize, TextAlignment.Left, true), 1, null, Theme.InputBackgroundColor);
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Chooses a parser by the form of the CSS value. Example: "#ff0000" goes to
        /// ConvertFromHexa, "rgb(255,0,0)" to ConvertFromRGB, and "red" to a named-color lookup. An
        /// empty value gives null, which callers store as no color.
        /// </summary>
        private Forms.Printing.Color ConvertToPrintingColor(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            else if (value.Contains('#'))
            {
                return ConvertFromHexa(value);
            }
            else if (value.Contains("rgb"))
            {
                // Any value containing "rgb", including "rgba(...)", takes this path.
                // ConvertFromRGB reads only the first three numbers, so alpha is ignored.
                return ConvertFromRGB(value);
            }
            else
            {
                // Unknown names give a color whose components are all zero, so they print as black
                // rather than failing.
                var color = System.Drawing.Color.FromName(value);

                return new Forms.Printing.Color(color.R / 255d, color.G / 255d, color.B / 255d);
            }
        }

        private Forms.Printing.Color ConvertFromRGB(string value)
        {
            value = value.Trim();

            
            int indexOpen = value.IndexOf('(');
            int indexClose = value.IndexOf(')');
            // Takes the text between the first '(' and the first ')', splits it on commas and
            // scales each of the first three numbers from 0–255 to 0–1. Example: "rgb(255, 128,
            // 0)" gives "255, 128, 0", then (1, about 0.502, 0); double.Parse accepts the space
            // left after each comma. Fewer than three values throws, and the style loop in
            // GenerateInlines catches that.
            string sub = value.Substring(indexOpen + 1, indexClose - indexOpen - 1);
            string[] param = sub.Split(',');

            double r = double.Parse(param[0]) / 255d;
            double g = double.Parse(param[1]) / 255d;
            double b = double.Parse(param[2]) / 255d;

            return new Forms.Printing.Color(r, g, b);
        }

        /// <summary>
        /// Removes every '#' and reads the first six characters as three two-digit hex channels,
        /// each scaled to 0–1. Example: "#ff8000" gives 255, 128 and 0, so (1, about 0.502, 0).
        /// Characters after the sixth are ignored; fewer than six makes Substring throw, and the
        /// style loop in GenerateInlines then skips the rest of that style.
        /// </summary>
        private Forms.Printing.Color ConvertFromHexa(string value)
        {
            var hex = value.Replace("#", null);
            double r = int.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber) / 255d;
            double g = int.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber) / 255d;
            double b = int.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber) / 255d;

            return new Forms.Printing.Color(r, g, b);
        }

        /// <summary>
        /// Recursive walk that appends runs and line breaks for one node and its subtree.
        /// Formatting reaches descendants only through m_context, so this relies on every push
        /// being matched by the pop below: the caller starts with an empty stack, and each
        /// top-level call leaves it empty again on return.
        /// </summary>
        private void GenerateInlines(PrintingContext printingContext, XmlNode node, List<Inline> inlines)
        {
            RichTextContext richTextContext;

            if (m_context.Count > 0)
            {
                // Peek returns a copy because RichTextContext is a struct, so changes below affect
                // only this node and its descendants, never the parent's entry. Example: in
                // <strong>a<em>b</em>c</strong>, the em node sets Italic on its own copy, so "b"
                // prints bold italic while "c" is back to bold only.
                richTextContext = m_context.Peek();
            }
            else
            {
                // At the top level there is no inherited formatting: not bold, not italic, not
                // underlined, and no size or colors; ToRun fills those from the theme.
                richTextContext = new RichTextContext();
            }


            // Only these names change anything before the children are walked. Other elements,
            // such as ul, li, sub, sup and s, pass their inherited formatting on unchanged.
            switch (node.Name)
            {
                case "br":
                    inlines.Add(new LineBreak());
                    break;
                case "#text":
                    // Each text node is HtmlDecoded and emitted as one run that uses all
                    // formatting accumulated from its enclosing elements.
                    richTextContext.Text = WebUtility.HtmlDecode(node.InnerText);
                    inlines.Add(richTextContext.ToRun(printingContext));
                    break;
                case "strong":
                    // Bold and italic are only ever switched on. No tag here switches them off, so
                    // they hold for the whole subtree.
                    richTextContext.Bold = true;
                    break;
                case "em":
                    richTextContext.Italic = true;
                    break;

                case "span":

                    if (node.Attributes["style"] != null)
                    {
                        try
                        {
                            // Declarations are split on ';' and then on ':'. Empty pieces, such as
                            // the one after a trailing ';', are skipped. Keys and values are
                            // trimmed of surrounding spaces. Example: "font-size:14px;color:#ff0000;"
                            // sets Size to 14 and FontColor to (1, 0, 0).
                            var styles = node.Attributes["style"].Value.Split(';');

                            foreach (var line in styles.Where(s => !string.IsNullOrEmpty(s)))
                            {
                                // A declaration without ':' leaves a single element, so reading
                                // attribute[1] throws and the catch below drops this and every
                                // later declaration of the attribute; declarations already applied
                                // stay. When a value contains further ':' characters, only the
                                // part before the second one is kept.
                                var attribute = line.Split(':');

                                var key = attribute[0].Trim();
                                var value = attribute[1].Trim();

                                switch (key)
                                {
                                    case "font-size":
                                        // Only whole numbers are read: "14px" becomes 14, while
                                        // "1.5em" or "12pt" makes int.Parse throw and ends parsing
                                        // of this style.
                                        richTextContext.Size = int.Parse(value.Replace("px", null));
                                        break;
                                    case "text-decoration":

                                        switch (value)
                                        {
                                            case "underline":
                                                // Only the exact value "underline" is recognised;
                                                // any other text-decoration value is ignored.
                                                richTextContext.Underline = true;
                                                break;
                                        }

                                        break;
                                    case "color":
                                        richTextContext.FontColor = ConvertToPrintingColor(value);
                                        break;
                                    case "background-color":
                                        richTextContext.HighlightColor = ConvertToPrintingColor(value);
                                        break;
                                    // The background shorthand is treated like background-color,
                                    // so it must hold a plain color value for
                                    // ConvertToPrintingColor to parse.
                                    case "background":
                                        richTextContext.HighlightColor = ConvertToPrintingColor(value);
                                        break;
                                }
                                
                            }
                        }
                        catch
                        {
                            // On ignore le style et on passe à la suite
                        }

                    }
                break;
                
                
                // Paragraph styles are parsed the same way as span styles and are inherited by
                // everything inside the paragraph. The paragraph's line breaks are added after its
                // children.
                case "p":

                    if (node.Attributes["style"] != null)
                    {
                        try
                        {
                            var styles = node.Attributes["style"].Value.Split(';');

                            foreach (var line in styles.Where(s => !string.IsNullOrEmpty(s)))
                            {
                                var attribute = line.Split(':');

                                var key = attribute[0].Trim();
                                var value = attribute[1].Trim();

                                switch (key)
                                {
                                    case "font-size":
                                        richTextContext.Size = int.Parse(value.Replace("px", null));
                                        break;
                                    case "text-decoration":
                                        
                                        switch (value)
                                        {
                                            case "underline":
                                                richTextContext.Underline = true;
                                                break;
                                        }
                                        
                                        break;
                                    case "color":
                                        richTextContext.FontColor = ConvertToPrintingColor(value);
                                        break;
                                    case "background-color":
                                        richTextContext.HighlightColor = ConvertToPrintingColor(value);
                                        break;
                                    case "background":
                                        richTextContext.HighlightColor = ConvertToPrintingColor(value);
                                        break;
                                }

                            }
                        }
                        catch
                        {
                            // On ignore le style et on passe à la suite
                        }

                    }
                break;
                // Div styles use the same parsing, but unlike p, a div adds no line breaks of its
                // own.
                case "div":

                    if (node.Attributes["style"] != null)
                    {
                        try
                        {
                            var styles = node.Attributes["style"].Value.Split(';');
                            

                            foreach (var line in styles.Where(s => !string.IsNullOrEmpty(s)))
                            {
                                var attribute = line.Split(':');

                                var key = attribute[0].Trim();
                                var value = attribute[1].Trim();

                                switch (key)
                                {
                                    case "font-size":
                                        richTextContext.Size = int.Parse(value.Replace("px", null));
                                        break;
                                    case "text-decoration":
                                        
                                        switch (value)
                                        {
                                            case "underline":
                                                richTextContext.Underline = true;
                                                break;
                                        }
                                        
                                        break;
                                    case "color":
                                        richTextContext.FontColor = ConvertToPrintingColor(value);
                                        break;
                                    case "background-color":
                                        richTextContext.HighlightColor = ConvertToPrintingColor(value);
                                        break;
                                    case "background":
                                        richTextContext.HighlightColor = ConvertToPrintingColor(value);
                                        break;
                                }
                                
                                
                            }
                        }
                        catch
                        {
                            // On ignore le style et on passe à la suite
                        }
                    }
                    break;
            }

            // Pushed after this node's changes so that its children inherit them. For a text node
            // the pushed entry also holds that text, but text nodes have no children to read it.
            m_context.Push(richTextContext);

            // On generer les inlines des balises enfant si besoin
            if (node.HasChildNodes)
            {
                foreach (var item in node.ChildNodes)
                {
                    GenerateInlines(printingContext, (XmlNode)item, inlines);
                }
            }
            // Popping restores the parent's formatting before the next sibling is walked.
            m_context.Pop();

            switch (node.Name)
            {
                // Each paragraph is followed by two line breaks, which leaves a blank line.
                // Example: "<p>a</p><p>b</p>" yields run a, break, break, run b, break, break.
                case "p":
                    inlines.Add(new LineBreak());
                    inlines.Add(new LineBreak());
                    break;
            }
        }

        /// <summary>
        /// Writes one fm-multipleline-richtextbox element whose attributes carry the layout, model
        /// bindings and options for the client side, plus one fm-keydownevent child per key-down
        /// function. The model bindings, mandatory flag, focus event name, toolbar switches and
        /// read-only mode are written only when Value is a ModelValueSource.
        /// </summary>
        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            writer.WriteStartElement("fm-multipleline-richtextbox");

            // The "N" format writes the id as 32 hex digits with no hyphens.
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));
            writer.WriteAttributeString("fm-width", availableWidth.ToString());
            writer.WriteAttributeString("fm-height", Height.ToString());
            if (AutoHeight)
            {
                writer.WriteAttributeString("fm-auto-height", "true");
            }

            if (Value is ModelValueSource)
            {
                var field = ((ModelValueSource)Value).Field;
                // Binding paths are built from the field's FilteredName. For example, a field
                // whose FilteredName is Notes gives data.model.Notes.value and
                // data.model.Notes.errors.
                writer.WriteAttributeString("fm-model", string.Format("data.model.{0}.value", field.FilteredName));
                writer.WriteAttributeString("fm-custom-errors", string.Format("data.model.{0}.errors", field.FilteredName));
                if ((PlainTextValue != null) && (PlainTextValue is ModelValueSource))
                {
                    var plainTextField = ((ModelValueSource)PlainTextValue).Field;
                    writer.WriteAttributeString("fm-plain-text-value", string.Format("data.model.{0}.value", plainTextField.FilteredName));
                }
                if (field is RichTextModelField)
                {
                    // The mandatory flag is available only on RichTextModelField; for other field
                    // types no fm-mandatory attribute is written.
                    writer.WriteAttributeString("fm-mandatory", ((RichTextModelField)field).Mandatory ? "true" : "false");
                }
                // Unlike the binding paths, the focus event name uses the field's Name, not its
                // FilteredName.
                writer.WriteAttributeString("fm_focusable_event", "focus_" + field.Name);
                if (EnableTextFormat)
                {
                    writer.WriteAttributeString("fm-enable-text-format", "true");
                }
                if (EnableTextSize)
                {
                    writer.WriteAttributeString("fm-enable-text-size", "true");
                }
                if (EnableTextFontColor)
                {
                    writer.WriteAttributeString("fm-enable-text-font-color", "true");
                }
                if (EnableTextHighlightColor)
                {
                    writer.WriteAttributeString("fm-enable-text-highlight-color", "true");
                }
                if (EnableTextList)
                {
                    writer.WriteAttributeString("fm-enable-text-list", "true");
                }
                if (EnableTextIndent)
                {
                    writer.WriteAttributeString("fm-enable-text-indent", "true");
                }
                if (EnableTextIndexExponent)
                {
                    writer.WriteAttributeString("fm-enable-text-index-exponent", "true");
                }
                if (EnableTextJustify)
                {
                    writer.WriteAttributeString("fm-enable-text-justify", "true");
                }
                // Read-only comes from the edition context, not from this element, and is written
                // only inside the model-bound branch.
                if (context.Readonly)
                {
                    writer.WriteAttributeString("fm-readonly", "fm-readonly");
                }
            }

            // Always written. bool.ToString gives "True" or "False", which is lowered to "true" or
            // "false".
            writer.WriteAttributeString("fm-spellcheck", IsSpellCheckerEnabled.ToString().ToLower());


            if (IsEnable != null)
            {
                writer.WriteAttributeString("fm-enable", IsEnable.GetAngularExpression());
            }
            if ((OnLostFocus != null) && (OnLostFocus.Function != null))
            {
                writer.WriteAttributeString("fm-change", OnLostFocus.GetJavascriptFunctionDeclaration());
            }
            if (HintText != null && !string.IsNullOrEmpty(HintText.French))
            {
                writer.WriteAttributeString("fm-placeholder", HintText.French);
            }
            if (UsageText != null && !string.IsNullOrEmpty(UsageText.French))
            {
                writer.WriteAttributeString("fm-usagetext", UsageText.French);
            }

            // Each function becomes its own child element carrying its JavaScript declaration, key
            // code and modifier. KeyCode is read through .Value, so every entry needs a key code
            // set.
            if (OnKeyDownFunctions != null && OnKeyDownFunctions.Length > 0)
            {
                foreach (var fct in OnKeyDownFunctions)
                {
                    writer.WriteStartElement("fm-keydownevent");
                    writer.WriteAttributeString("fm-keydownevent-function", fct.FunctionCall.GetJavascriptFunctionDeclaration());
                    writer.WriteAttributeString("fm-keydownevent-code", fct.KeyCode.Value.ToString());
                    writer.WriteAttributeString("fm-keydownevent-modifier", fct.KeyModifier.ToString());
                    writer.WriteString(string.Empty);

                    writer.WriteEndElement();
                }
            }

            writer.WriteEndElement();
        }
        #endregion

        #region Visitors

        /// <summary>
        /// Double dispatch: each Accept overload hands this concrete type to the visitor or switch,
        /// so callers reach the MultipleLineRichTextBoxElement overload without type tests.
        /// </summary>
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

        /// <summary>
        /// Formatting state for one point in the tree. Being a struct, it is copied on Peek and on
        /// assignment, which is what lets GenerateInlines change a node's formatting without
        /// touching its parent's entry.
        /// </summary>
        private struct RichTextContext
        {
            public bool Bold { get; set; }
            public bool Italic { get; set; }
            public bool Underline { get; set; }
            public string Text { get; set; }
            public int? Size { get; set; }
            public Forms.Printing.Color FontColor { get; set; }
            public Forms.Printing.Color HighlightColor { get; set; }

            /// <summary>
            /// Picks one of four fonts from the Bold and Italic pair, then fills an unset size and
            /// font color from the theme. A null HighlightColor is passed through as it is.
            /// </summary>
            public Run ToRun(PrintingContext context)
            {
                Font font = context.NormalFont;

                if (Bold && Italic)
                    font = context.BoldItalicFont;
                else if (Bold)
                    font = context.BoldFont;
                else if (Italic)
                    font = context.ItalicFont;

                // Size stays null unless a font-size style set it. Setting it here changes only
                // this copy.
                if (!Size.HasValue) Size = Theme.TextSize;

                return new Run(Text, font, Size.Value, FontColor ?? Theme.TextColor, HighlightColor, Underline);
            }
        }
        /// <summary>
        /// Shared by every GenerateInlines call on this instance. It holds entries only during a
        /// walk and is empty between walks, so two walks on the same element must not overlap.
        /// </summary>
        private Stack<RichTextContext> m_context = new Stack<RichTextContext>();
        #endregion
    }
}
