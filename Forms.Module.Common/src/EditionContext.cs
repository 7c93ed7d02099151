/*
 * Holds the editing state of one view of a form, nomenclature or page, and serves it to the host
 * through many service interfaces. That state is a model editor built from the view's model, the
 * loaded nomenclature items, practicians, timeline fields, existing child fiches, custom fields
 * and the host-supplied ContextData. Most entry points push the instance onto a per-thread stack,
 * delegate to the model editor, and pop it in a finally block, so code running underneath can
 * reach it through Current. From the view's registration context it builds an HTML page with an
 * embedded AngularJS script, and it also renders the view to PDF, XML and JSON. Serialize and
 * Deserialize round-trip the state, and nomenclature items fetched from the host are cached for an
 * hour as id hierarchies, with copies of the items kept in process-wide static dictionaries.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml;
using Forms.Module.Common;
using Forms.Module.Common.Entities;
using Forms.Module.Common.Model;
using Forms.Module.Common.Nomenclature;
using Forms.Module.Contracts;
using Forms.Module.Contracts.Services.Forms;
using Forms.Printing;
using Element = Forms.Printing.Element;
using NomenclatureItem = Forms.Module.Contracts.NomenclatureItem;
using NomenclatureType = Forms.Module.Common.Entities.NomenclatureType;
using PatientContextValue = Forms.Module.Contracts.PatientContextValue;
using PatientActivity = Forms.Module.Contracts.PatientActivity;

namespace Forms.Module.Common
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a caller in another application domain works on this one
    /// instance through a proxy rather than on a copy. The same object answers every listed
    /// interface, and GetService decides which of them a caller may receive for the current kind of
    /// context.
    /// </summary>
    public sealed class EditionContext : MarshalByRefObject, IEditionContextV3, IEditionContextV2, IEditionContext, IFormService, Contracts.Services.IService, IFormServiceV2, INomclatureServiceV2, INomenclatureService, IPatientActivityService, IVenueProviderService, ISerializedPrintingElementsProvider, IHtmlForTouchDeviceProvider, IResponsabilityCenterProviderService, IBlankPdfProvider, IPatientAntecedentService, IErrorsProvider, IEditionContextAllContextSerialization, ICanContainChildForm, IFormContextFormattedTextDataProvider, IFormulaireValuesInitializer, IPracticiansService, ICustomFieldService
    {
        #region CurrentContext

        /// <summary>
        /// One stack per thread, so concurrent requests on different threads never see each other's
        /// context, and nested contexts on one thread unwind in order. Value stays null on a thread
        /// until its first PushContext.
        /// </summary>
        private static readonly ThreadLocal<Stack<EditionContext>> s_current = new ThreadLocal<Stack<EditionContext>>();

        /// <summary>
        /// Valid only while some context is pushed on the calling thread. If nothing was ever
        /// pushed on the thread, Value is null and reading this throws NullReferenceException. If
        /// every push has already been popped, Peek throws InvalidOperationException on the empty
        /// stack.
        /// </summary>
        public static EditionContext Current
        {
            get { return s_current.Value.Peek(); }
        }

        /// <summary>
        /// Creates the thread's stack lazily on first use. Each caller pairs this with PopContext
        /// in a finally block, so an exception in the delegated work cannot leave this instance on
        /// top of the stack.
        /// </summary>
        internal void PushContext()
        {
            if (s_current.Value == null)
            {
                s_current.Value = new Stack<EditionContext>();
            }
            s_current.Value.Push(this);
        }

        /// <summary>
        /// Removes whatever is on top without checking that it is this instance. Correct nesting
        /// therefore relies on every push being matched by exactly one pop in reverse order.
        /// </summary>
        internal void PopContext()
        {
            s_current.Value.Pop();
        }

        #endregion

        #region NomenclaturesValeurs

        /// <summary>
        /// Static, so it is shared by every EditionContext in the process. ConstruireHierarchie
        /// fills it with detached copies of the host's nomenclature items, keyed by item id. A
        /// later load of the same id replaces the earlier copy, so the last write wins.
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, NomenclatureItem> m_nomenclaturesValeurs = new ConcurrentDictionary<Guid, NomenclatureItem>();

        public static ConcurrentDictionary<Guid, NomenclatureItem> NomenclaturesValeurs
        {
            get { return m_nomenclaturesValeurs; }
        }

        #endregion

        #region NomenclaturesFieldValues

        /// <summary>
        /// Static and shared across contexts. For each nomenclature item id, it maps the name of
        /// every child element under the root of the item's ContentAsXml to that element. When a
        /// name repeats, only the first occurrence is kept. CopierNomenclatureItem fills it.
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, Dictionary<string, XmlElement>> m_nomenclaturesFieldValues = new ConcurrentDictionary<Guid, Dictionary<string, XmlElement>>();

        public static ConcurrentDictionary<Guid, Dictionary<string, XmlElement>> FieldValues
        {
            get { return m_nomenclaturesFieldValues; }
        }

        #endregion

        #region CustomFields

        /// <summary>
        /// Filled only by Deserialize from the "customFields" array. Serialize writes the array
        /// back only when the list is non-empty.
        /// </summary>
        private readonly List<Contracts.Services.Easily.CustomField> m_customFields;

        public List<Contracts.Services.Easily.CustomField> CustomFields
        {
            get { return m_customFields; }
        }

        #endregion

        #region ContextData

        /// <summary>
        /// May be null. The Set* methods below check for null, but printing, the PDF header, the
        /// patient description and LoadExistingChildFiches read it directly, so it must be assigned
        /// before those run.
        /// </summary>
        public ContextData ContextData { get; set; }

        /// <summary>
        /// The kind of context comes from the runtime type of the view's parent. At most one of
        /// these three flags is true, and none is true when the parent is some other entity.
        /// </summary>
        public bool IsFormContext
        {
            get { return m_view.Parent is Entities.Form; }
        }

        public bool IsNomenclatureContext
        {
            get { return m_view.Parent is Entities.Nomenclature; }
        }

        public bool IsPageContext
        {
            get { return m_view.Parent is Entities.Page; }
        }

        /// <summary>
        /// This and the three setters below change the host context only when ContextData exists.
        /// Otherwise they return without effect and without raising an error.
        /// </summary>
        public void SetFormItemId(int id)
        {
            if (ContextData != null)
            {
                this.ContextData.FicheId = id;
            }
        }

        public void SetFormItemDateCreation(DateTime date)
        {
            if (ContextData != null)
            {
                this.ContextData.DateCreation = date;
            }
        }

        public void SetFormItemDateModification(DateTime date)
        {
            if (ContextData != null)
            {
                this.ContextData.DateModification = date;
            }
        }

        /// <summary>
        /// Sets FicheDocumentId, which is separate from ContextData.DocumentId. Both survive
        /// serialization as strings or null.
        /// </summary>
        public void SetDocumentId(Guid? documentId)
        {
            if (ContextData != null)
            {
                this.ContextData.FicheDocumentId = documentId;
            }
        }
        #endregion

        #region Variables

        private readonly Entities.Module m_module;
        private readonly ModelEditorBase m_model;
        private readonly View m_view;
        /// <summary>
        /// Holds only the top-level items of each loaded nomenclature, in load order. The position
        /// in each list becomes the item's $index in the JSON sent to the browser. A nomenclature
        /// with no entry here is treated as not loaded.
        /// </summary>
        private readonly Dictionary<Entities.Nomenclature, List<NomenclatureItemBase>> m_nomenclatures;
        /// <summary>
        /// Flat index by id of every loaded item, including nested children and external items.
        /// Dictionary.Add throws ArgumentException on a duplicate id, so the same item must never
        /// be indexed twice.
        /// </summary>
        private readonly Dictionary<Guid, NomenclatureItemBase> m_nomenclatureItems;
        /// <summary>
        /// Filled lazily by GetTimeLineField on first use rather than by the constructor.
        /// </summary>
        private readonly Dictionary<Guid, TimeLineField> m_timeLineFields;
        /// <summary>
        /// The loaders check Exists before adding, so each practician id normally appears once.
        /// Serialize and BuildScripts emit the list in its current order.
        /// </summary>
        private readonly List<Contracts.Services.Easily.Intervenant> m_practicians;
        /// <summary>
        /// Maps the id of each registered child-fiche declaration to the id of an existing fiche.
        /// This field handles declarations registered by view, and the next handles those
        /// registered by parameter. LoadExistingChildFiches fills both.
        /// </summary>
        private readonly Dictionary<Guid, int> m_existingChildFichesByView;
        private readonly Dictionary<Guid, int> m_existingChildFichesByParameter;
        /// <summary>
        /// Gets a fresh Guid on each construction. Deserialize overwrites it with the serialized id
        /// so a restored context keeps its identity.
        /// </summary>
        private Guid m_id;

        /// <summary>
        /// Pushes itself first, so the model editor created by the descriptor, and anything it
        /// builds, can reach this instance through Current. Every collection is created before
        /// CreateModelEditor because the editor receives this instance. The view must have a Module
        /// ancestor, or the descriptor access throws. The finally block pops even if creation
        /// fails, and the exception still propagates.
        /// </summary>
        public EditionContext(View view)
        {
            try
            {
                PushContext();

                m_module = view.GetAncestor<Entities.Module>();
                m_nomenclatures = new Dictionary<Entities.Nomenclature, List<NomenclatureItemBase>>();
                m_nomenclatureItems = new Dictionary<Guid, NomenclatureItemBase>();
                m_timeLineFields = new Dictionary<Guid, TimeLineField>();
                m_practicians = new List<Contracts.Services.Easily.Intervenant>();
                m_existingChildFichesByView = new Dictionary<Guid, int>();
                m_existingChildFichesByParameter = new Dictionary<Guid, int>();
                m_customFields = new List<Contracts.Services.Easily.CustomField>();
                m_id = Guid.NewGuid();
                m_view = view;
                m_model = m_module.Descriptor.CreateModelEditor(this, view.Model);
            }
            finally
            {
                PopContext();
            }
        }

        public Entities.Module Module
        {
            get { return m_module; }
        }

        public Guid Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public ModelEditorBase Model
        {
            get { return m_model; }
        }

        public View View
        {
            get { return m_view; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so adding to it changes what Serialize writes. The
        /// catch branch returns null instead of propagating an exception from the push.
        /// </summary>
        public List<Contracts.Services.Easily.CustomField> GetCustomFields()
        {
            try
            {
                PushContext();

                return m_customFields;
            }
            catch
            {
                return null;
            }
            finally
            {
                PopContext();
            }
        }

        #endregion

        #region Readonly

        /// <summary>
        /// Round-trips through Serialize and Deserialize. A missing flag deserializes as false.
        /// </summary>
        public bool Readonly { get; set; }

        #endregion

        #region OpeningMode

        /// <summary>
        /// BuildInfo consults this only when the model has no ContextDate expression. In Creation
        /// mode the client initialises scope.info.ContextDate to the current date. Serialize stores
        /// the enum name.
        /// </summary>
        public OpeningMode OpeningMode { get; set; }


        #endregion

        #region SetModel

        /// <summary>
        /// Expects the wrapper shape produced by GetData, with the model under a "model" key. If
        /// that key is missing or is not an ObjectNode, the cast yields null, which is passed on to
        /// the model. LoadPracticians runs after the data is set, so practician ids in the new
        /// values are fetched. Validation runs last, so errors reflect both the loaded values and
        /// the action type.
        /// </summary>
        public void SetData(ObjectNode data, Contracts.ActionType actionType)
        {
            try
            {
                PushContext();

                m_model.SetData(data["model"] as ObjectNode);
                LoadPracticians();
                m_model.Validate(actionType);
            }
            finally
            {
                PopContext();
            }
        }

        /// <summary>
        /// Unlike SetData, this takes the model node directly with no "model" wrapper. It uses
        /// TrySetData and skips validation, so any errors stay as they were until something
        /// validates again.
        /// </summary>
        public void InitializeFormulaireValues(ObjectNode data)
        {
            try
            {
                PushContext();

                m_model.TrySetData(data);
                LoadPracticians();
            }
            finally
            {
                PopContext();
            }
        }

        #endregion

        #region GetModel

        public bool CanContainsFile
        {
            get
            {
                try
                {
                    PushContext();

                    return m_model.CanContainsFile;
                }
                finally
                {
                    PopContext();
                }
            }
        }

        /// <summary>
        /// The model tree adds ids into a HashSet, so a file referenced from several fields appears
        /// only once in the returned array.
        /// </summary>
        public Guid[] GetFileIdentifiers()
        {
            try
            {
                PushContext();
                var files = new HashSet<Guid>();
                m_model.GetFileIdentifiers(files);
                return files.ToArray();
            }
            finally
            {
                PopContext();
            }
        }

        /// <summary>
        /// Wraps the model data under "model", which is the shape SetData reads back.
        /// </summary>
        public ObjectNode GetData()
        {
            try
            {
                PushContext();

                var result = new ObjectNode();
                result.Add("model", m_model.GetData());

                return result;
            }
            finally
            {
                PopContext();
            }
        }

        public bool HasError
        {
            get
            {
                try
                {
                    PushContext();

                    return m_model.HasError;
                }
                finally
                {
                    PopContext();
                }
            }
        }

        /// <summary>
        /// This method and GetErrors copy the model's collections into new arrays, so callers
        /// cannot change the model's lists through the result.
        /// </summary>
        public string[] GetWarnings()
        {
            try
            {
                PushContext();

                return m_model.GetWarnings().ToArray();
            }
            finally
            {
                PopContext();
            }
        }

        public string[] GetErrors()
        {
            try
            {
                PushContext();

                return m_model.GetErrors().ToArray();
            }
            finally
            {
                PopContext();
            }
        }

        #endregion

        #region ModelAsXml

        /// <summary>
        /// Produces an XML fragment with no declaration. Closing the writer flushes any buffered
        /// output into the StringBuilder, so the string is complete only after the writer is
        /// closed. ignorePracticians goes straight to the model's serializer.
        /// </summary>
        public string GetModelAsXml(bool ignorePracticians)
        {
            try
            {
                PushContext();

                var sb = new StringBuilder();
                var xw = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true });
                m_model.ToXml(xw, ignorePracticians);
                xw.Close();

                return sb.ToString();
            }
            finally
            {
                PopContext();
            }
        }

        /// <summary>
        /// The inverse of GetModelAsXml. LoadXml throws XmlException on malformed input before the
        /// model is touched. The model is then revalidated with the default action type.
        /// </summary>
        public void SetModelFromXml(string xml)
        {
            var xdoc = new XmlDocument();
            xdoc.LoadXml(xml);
            m_model.FromXml(xdoc.DocumentElement);
            m_model.Validate(ActionType.Default);
        }

        #endregion

        #region GetViewAsHtml

        /// <summary>
        /// Renders at the view's designed width with touch-device markup switched on.
        /// </summary>
        public string GetViewAsHtmlForTouchDevice()
        {
            return GetViewAsHtml(m_view.Width, true);
        }

        public int GetViewWidth()
        {
            return m_view.Width;
        }

        public string GetViewAsHtml()
        {
            return GetViewAsHtml(m_view.Width);
        }

        /// <summary>
        /// This overload and the ones above all end up in the four-argument version, which does the
        /// rendering.
        /// </summary>
        public string GetViewAsHtml(int customWidth)
        {
            return GetViewAsHtml(customWidth, false);
        }

        /// <summary>
        /// Builds one outer div holding three things in order: a script block with the generated
        /// JavaScript, the main view inside a div marked as the root model's scope, and one div per
        /// edit view. WriteRaw inserts the script text without XML escaping, so characters such as
        /// &lt; or &amp; in the JavaScript arrive unchanged. customWidth applies only to the main
        /// view, and edit views use their own widths.
        /// </summary>
        public string GetViewAsHtml(int customWidth, bool forTouchDevice)
        {
            try
            {
                PushContext();

                var sb = new StringBuilder();
                var xw = XmlWriter.Create(sb, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true });

                xw.WriteStartElement("div");

                xw.WriteStartElement("script");
                xw.WriteAttributeString("type", "text/javascript");
                xw.WriteString("\r\n");
                var jb = new JavascriptBuilder();
                BuildScripts(jb);
                var jsb = new StringBuilder();
                jb.AppendTo(jsb);
                xw.WriteRaw(jsb.ToString());
                xw.WriteEndElement();

                xw.WriteStartElement("div");
                // The attribute name carries the model Lid, so Angular normalises it to the
                // fmScope directive name that BuildModelScope emits. For example, Lid 12 gives
                // fm-scope12="data", which matches directive fmScope12. The directive then watches
                // the parent's "data".
                xw.WriteAttributeString(string.Format("fm-scope{0}", m_model.Descriptor.Lid), "data");
                xw.WriteAttributeString("id", "form-scope");
                m_view.GenerateHtml(xw, this, forTouchDevice, customWidth);
                xw.WriteEndElement();

                foreach (var v in m_view.RegistrationContext.EditViews)
                {
                    xw.WriteStartElement("div");
                    // Each edit view div uses the matching fm-view attribute, so the fmView
                    // directive from BuildEditView binds to it.
                    xw.WriteAttributeString(string.Format("fm-view{0}", v.Lid), "data");
                    v.GenerateHtml(xw, this, forTouchDevice);
                    xw.WriteEndElement();
                }

                xw.WriteEndElement();

                xw.Close();
                return sb.ToString();
            }
            finally
            {
                PopContext();
            }
        }

        #endregion

        #region GetUsedNomenclatureItems

        /// <summary>
        /// Runs without pushing the context. Ids are collected into a List, so an item used by
        /// several fields can appear more than once.
        /// </summary>
        public Guid[] GetUsedNomenclatureItems()
        {
            List<Guid> ids = new List<Guid>();
            if (this.Model != null)
            {
                this.Model.GetUsedNomenclatureItems(ids);
            }
            return ids.ToArray();
        }

        #endregion

        #region GetJavascript

        /// <summary>
        /// Emits every piece of the page script. First come one scope directive and one Create
        /// factory per registered model. Add helpers follow for every model except the root, whose
        /// data forms.Init creates directly through Create. Edit-view and show-view directives come
        /// next, and forms.Init last, which wires the root scope.
        /// </summary>
        private void BuildScripts(JavascriptBuilder jb)
        {
            foreach (var model in m_view.RegistrationContext.Models)
            {
                BuildModelScope(jb, model);
            }

            foreach (var model in m_view.RegistrationContext.Models)
            {
                BuildModelCreateFunction(jb, model);
            }

            foreach (var model in m_view.RegistrationContext.Models)
            {
                if (model != this.Model.Descriptor)
                {
                    BuildModelAddFunction(jb, model);
                }
            }

            foreach (var view in m_view.RegistrationContext.EditViews)
            {
                BuildEditView(jb, view);
            }

            foreach (var ssv in m_view.RegistrationContext.ShowViewStatements)
            {
                BuildShowViewStatement(jb, ssv);
            }

            jb.AppendLine("forms.Init = function(scope) {");
            jb.IncreaseIndent();

            #region Contexte

            // If the context practician is a plain field, the generated function registers the
            // practician client-side and assigns the value to that field. If it is a dot
            // expression on a nomenclature field, the field receives the $id of the nomenclature
            // item matching the practician. In any other case the generated function has an empty
            // body. $apply is used because the host calls these functions outside an Angular
            // digest.
            jb.AppendLine("scope.SetIntervenantFonctionnel = function(value) {");
            jb.IncreaseIndent();
            if (m_model.Descriptor.ContextPractician != null)
            {
                if (m_model.Descriptor.ContextPractician is ModelFieldExpression)
                {
                    var field = ((ModelFieldExpression)m_model.Descriptor.ContextPractician).Field;
                    jb.AppendLine("scope.fm_ex_add_practician(value);");
                    jb.AppendLine(string.Format("scope.$apply(function() {{ scope.data.model.{0}.value = value; }});", field.FilteredName));
                }
                else if (m_model.Descriptor.ContextPractician is DotExpression)
                {
                    DotExpression dme = m_model.Descriptor.ContextPractician as DotExpression;
                    ModelFieldExpression leftoperand = dme.LeftOperand as ModelFieldExpression;
                    if (leftoperand != null && leftoperand.Field is NomenclatureModelField)
                    {
                        NomenclatureModelField field = leftoperand.Field as NomenclatureModelField;
                        jb.AppendLine(string.Format("scope.$apply(function() {{ scope.data.model.{0}.value = scope.fm_ex_practician_item('{1}', value).$id; }});", field.FilteredName, Convention.FormatGuid(field.Nomenclature.Id)));
                    }
                }
            }
            jb.DecreaseIndent();
            jb.AppendLine("};");

            jb.AppendLine("scope.SetDateFonctionnelle = function(value) {");
            jb.IncreaseIndent();
            // Only a plain field expression is a valid assignment target in "scope.X = value". For
            // any other ContextDate expression the generated setter does nothing.
            if (m_model.Descriptor.ContextDate != null && m_model.Descriptor.ContextDate is ModelFieldExpression)
            {
                jb.AppendLine(string.Format("scope.$apply(function() {{ scope.{0} = value; }});", m_model.Descriptor.ContextDate.GetAngularExpression()));
            }
            jb.DecreaseIndent();
            jb.AppendLine("};");

            #endregion

            #region Events

            var onCreate = new ObjectNode();
            // Guids are upper-cased and joined into a JavaScript array literal. For example, two
            // guids give ['A…', 'B…']. With no entries the output is [''], a one-element array
            // holding an empty string.
            jb.Append("scope.overloadedActions = ['");
            jb.Append(string.Join("', '", m_view.RegistrationContext.OverloadedFormActions.Select(g => g.ToString().ToUpper())));
            jb.AppendLine("'];");

            var onExecuted = new ObjectNode();
            jb.Append("scope.onExecutedActions = ['");
            jb.Append(string.Join("', '", m_view.RegistrationContext.OnFormActionExecutedFunctions.Select(g => g.ToString().ToUpper())));
            jb.AppendLine("'];");

            #endregion

            #region Nomenclatures

            var nomenclaturesNode = new ObjectNode();
            // Keys are nomenclature ids in the "N" format, which is 32 hex digits without hyphens.
            // finalizeNomenclatures is emitted after the assignment so it runs on the complete
            // object.
            foreach (var nomenclature in m_nomenclatures.Keys)
            {
                nomenclaturesNode.Add(nomenclature.Id.ToString("N"), GetNomenclatureNode(nomenclature));
            }
            jb.Append("scope.nomenclatures = ");
            jb.Append(nomenclaturesNode.ToJSON());
            jb.AppendLine(";");
            jb.AppendLine("forms.finalizeNomenclatures();");

            #endregion

            #region Practicians

            // Keyed by the practician id in decimal. Fields carry a $ prefix, and Titre and Sexe
            // are sent as enum names.
            var practiciansNode = new ObjectNode();
            foreach (var practician in m_practicians)
            {
                var item = new ObjectNode();
                item.Add("$id", practician.Id);
                item.Add("$nom_complet", practician.NomComplet);
                item.Add("$nom", practician.Nom);
                item.Add("$prenom", practician.Prenom);
                item.Add("$login", practician.Login);
                item.Add("$titre", practician.Titre.ToString());
                item.Add("$sexe", practician.Sexe.ToString());

                practiciansNode.Add(practician.Id.ToString(), item);
            }
            jb.Append("scope.practicians = ");
            jb.Append(practiciansNode.ToJSON());
            jb.AppendLine(";");

            #endregion

            #region Context

            jb.Append("scope.context = ");
            // Sends the host context as JSON, or an empty object when ContextData is null.
            // UpdateContextData then lets the host change one key later inside a digest.
            jb.Append(GetContextData());
            jb.AppendLine(";");

            jb.AppendLine("scope.UpdateContextData = function(key, value) {");
            jb.IncreaseIndent();
            jb.AppendLine("scope.$apply(function() { scope.context[key] = value; });");
            jb.DecreaseIndent();
            jb.AppendLine("};");

            #endregion

            // The root data comes from the root model's Create factory with no initial data, so
            // every field starts at its default. scope.info must exist before BuildInfo's watches
            // write into it.
            jb.AppendLine(string.Format("scope.data = forms.Create_{0}(scope);", m_model.Descriptor.Lid));
            jb.AppendLine("scope.info = {};");
            BuildInfo(jb);

            #region Title

            // In a nomenclature context the title expression is embedded in a double-quoted
            // JavaScript string, so its double quotes are escaped. For example, a "x" becomes a
            // \"x\". SetItemTitle can only assign when the expression is a plain field, and
            // otherwise its body is empty.
            if (IsNomenclatureContext)
            {
                var expression = ((Entities.Nomenclature)m_view.Parent).ItemsTitle;
                if (expression != null)
                {
                    jb.AppendLine("scope.$watch(");
                    jb.IncreaseIndent();
                    jb.AppendLine(string.Format("\"{0}\",", expression.GetAngularExpression().Replace("\"", "\\\"")));
                    jb.AppendLine(string.Format("function(newValue) {{ scope.info.NomenclatureTitle = newValue; }}"));
                    jb.DecreaseIndent();
                    jb.AppendLine(");");
                }

                jb.AppendLine("scope.SetItemTitle = function(value) {");
                jb.IncreaseIndent();
                if (expression != null && expression is ModelFieldExpression)
                {
                    jb.AppendLine(string.Format("scope.$apply(function() {{ scope.{0} = value; }});", expression.GetAngularExpression()));
                }
                jb.DecreaseIndent();
                jb.AppendLine("};");
            }

            #endregion

            jb.DecreaseIndent();
            jb.AppendLine("}");
            jb.AppendLine();
        }

        /// <summary>
        /// Mirrors the descriptor's context expressions into scope.info through watches. The
        /// internal practician takes precedence: whenever it is set, ContextExternPractician
        /// becomes that practician's $nom and $prenom, such as "DOE, Jane". The extern-practician
        /// watch writes only while ContextPractician is empty. With no ContextDate expression, only
        /// Creation mode seeds the date, using the client's current date.
        /// </summary>
        private void BuildInfo(JavascriptBuilder jb)
        {
            if (m_model.Descriptor.ContextDate != null)
            {
                jb.AppendLine("scope.$watch(");
                jb.IncreaseIndent();
                jb.AppendLine(string.Format("\"{0}\",", m_model.Descriptor.ContextDate.GetAngularExpression().Replace("\"", "\\\"")));
                jb.AppendLine(string.Format("function(newValue) {{ scope.info.ContextDate = newValue; }}"));
                jb.DecreaseIndent();
                jb.AppendLine(");");
            }
            else if (this.OpeningMode == OpeningMode.Creation)
            {
                jb.AppendLine("scope.info.ContextDate = scope.fm_ex_current_date();");
            }

            if (m_model.Descriptor.ContextPractician != null)
            {
                jb.AppendLine("scope.$watch(");
                jb.IncreaseIndent();
                jb.AppendLine(string.Format("\"{0}\",", m_model.Descriptor.ContextPractician.GetAngularExpression().Replace("\"", "\\\"")));
                jb.AppendLine("function(newValue) {");
                jb.IncreaseIndent();
                jb.AppendLine(string.Format("scope.info.ContextPractician = newValue;"));
                jb.AppendLine("if(newValue) {");
                jb.IncreaseIndent();
                jb.AppendLine(string.Format("scope.info.ContextExternPractician = scope.fm_ex_practician(newValue).$nom + ', ' + scope.fm_ex_practician(newValue).$prenom;"));
                jb.DecreaseIndent();
                jb.AppendLine("}");
                jb.DecreaseIndent();
                jb.AppendLine("}");
                jb.DecreaseIndent();
                jb.AppendLine(");");
            }

            if (m_model.Descriptor.ContextExternPractician != null)
            {
                jb.AppendLine("scope.$watch(");
                jb.IncreaseIndent();
                jb.AppendLine(string.Format("\"{0}\",", m_model.Descriptor.ContextExternPractician.GetAngularExpression().Replace("\"", "\\\"")));
                jb.AppendLine("function(newValue) {");
                jb.IncreaseIndent();
                jb.AppendLine(string.Format("if(!scope.info.ContextPractician) {{"));
                jb.IncreaseIndent();
                jb.AppendLine(string.Format("scope.info.ContextExternPractician = newValue;"));
                jb.DecreaseIndent();
                jb.AppendLine("}");
                jb.DecreaseIndent();
                jb.AppendLine("}");
                jb.DecreaseIndent();
                jb.AppendLine(");");
            }

            if (m_model.Descriptor.ContextSummary != null)
            {
                jb.AppendLine("scope.$watch(");
                jb.IncreaseIndent();
                jb.AppendLine(string.Format("\"{0}\",", m_model.Descriptor.ContextSummary.GetAngularExpression().Replace("\"", "\\\"")));
                jb.AppendLine(string.Format("function(newValue) {{ scope.info.ContextSummary = newValue; }}"));
                jb.DecreaseIndent();
                jb.AppendLine(");");
            }
        }

        /// <summary>
        /// Generates Filter_&lt;Lid&gt;(item). It exposes the item as scope.currentNomenclature so
        /// the filter expression can refer to it, evaluates the expression, and then clears the
        /// variable so no other evaluation sees a stale item.
        /// </summary>
        private void BuildFilter(JavascriptBuilder jb, Expression filter)
        {
            jb.AppendLine(string.Format("scope.Filter_{0} = function(item) {{", filter.Lid));
            jb.IncreaseIndent();
            jb.AppendLine("scope.currentNomenclature = item;");
            jb.AppendLine(string.Format("var result = scope.$eval(\"{0}\");", filter.GetAngularExpression()));
            jb.AppendLine("scope.currentNomenclature = null;");
            jb.AppendLine("return result;");
            jb.DecreaseIndent();
            jb.AppendLine("};");
        }

        /// <summary>
        /// Emits directive fmView&lt;Lid&gt; with its own child scope and a modal Kendo dialog
        /// whose width is the view width plus 18, so 600 gives 618. forms.Edit_&lt;Lid&gt;(data,
        /// title, callback) stores the data and callback, sets the title and opens the dialog.
        /// Valider closes the dialog and passes scope.data to the callback, while Annuler only
        /// closes it.
        /// </summary>
        private void BuildEditView(JavascriptBuilder jb, View view)
        {
            jb.AppendLine(string.Format("// {0}", view.Name));

            jb.AppendLine(string.Format("forms_angular.directive(\"fmView{0}\", function ($parse) {{", view.Lid));
            jb.IncreaseIndent();

            jb.AppendLine("return {");
            jb.IncreaseIndent();

            jb.AppendLine("scope: true,");
            jb.AppendLine("link: function(scope, element, attrs, controller) {");
            jb.IncreaseIndent();

            jb.AppendLine("scope.data = null;");

            foreach (var function in view.Model.AllFunctions)
            {
                function.GetJavascript(this, jb);
            }

            foreach (var filter in view.RegistrationContext.Filters)
            {
                BuildFilter(jb, filter);
            }

            // Assigne les computed fields
            foreach (var field in view.Model.AllFields)
            {
                // The generated watch checks scope.data because it stays null until
                // forms.Edit_<Lid> supplies data. Writing before then would dereference null in
                // the browser.
                if (field as ComputedModelField != null)
                {
                    jb.AppendLine("scope.$watch(");
                    jb.IncreaseIndent();
                    jb.AppendLine(string.Format("\"{0}\",", ((ComputedModelField)field).GetAngularExpression().Replace("\"", "\\\"")));
                    jb.AppendLine("function(newValue) {");
                    jb.IncreaseIndent();
                    jb.AppendLine("if(scope.data) {");
                    jb.IncreaseIndent();
                    jb.AppendLine(string.Format("scope.data.model.{0}.value = newValue;", field.FilteredName));
                    jb.DecreaseIndent();
                    jb.AppendLine("}");
                    jb.DecreaseIndent();
                    jb.AppendLine("}");
                    jb.DecreaseIndent();
                    jb.AppendLine(");");
                }
            }

            jb.AppendLine(string.Format("var dialog = $(element).kendoDialog({{ modal: true, resizable: false, width: {0}, height: 'auto', buttons: {{ Annuler: {{ caption: 'Annuler', click: function() {{ dialog.close(); }} }}, Valider: {{ caption: 'Valider', click: function() {{ dialog.close(); scope.callback(scope.data); }} }} }}}});", view.Width + 18));
            jb.AppendLine(string.Format("forms.Edit_{0} = function(data, title, callback) {{", view.Lid));
            jb.IncreaseIndent();
            jb.AppendLine("scope.data = data;");
            jb.AppendLine("scope.callback = callback;");
            jb.AppendLine("dialog.title(title);");
            jb.AppendLine("dialog.open();");
            jb.DecreaseIndent();
            jb.AppendLine("};");

            jb.DecreaseIndent();
            jb.AppendLine("}");
            jb.DecreaseIndent();
            jb.AppendLine("};");

            jb.DecreaseIndent();
            jb.AppendLine("});");
            jb.AppendLine();
        }

        /// <summary>
        /// Emits element directive fmShowView&lt;Lid&gt;. It shares the surrounding scope and
        /// transcludes its content into a scrollable dialog container. forms.Show_&lt;Lid&gt;()
        /// opens the dialog. The optional callback is assembled once here and reused by every
        /// button.
        /// </summary>
        private void BuildShowViewStatement(JavascriptBuilder jb, ShowViewStatement statement)
        {
            jb.AppendLine(string.Format("// Show {0}", statement.View.Name));

            jb.AppendLine(string.Format("forms_angular.directive(\"fmShowView{0}\", function ($parse) {{", statement.Lid));
            jb.IncreaseIndent();

            jb.AppendLine("return {");
            jb.IncreaseIndent();

            jb.AppendLine("restrict: \"E\",");
            jb.AppendLine("scope: false,");
            jb.AppendLine(string.Format("template: \"<div class=\\\"show-view-dialog\\\" fm-view-lid=\\\"{0}\\\" ng-transclude></div>\",", statement.View.Lid.ToString()));
            jb.AppendLine("replace: false,");
            jb.AppendLine("transclude: true,");
            jb.AppendLine("link: function(scope, element, attrs) {");
            jb.IncreaseIndent();

            jb.AppendLine("var container = angular.element(element);");
            jb.AppendLine("var showDialog = container.find(\".show-view-dialog\");");
            jb.AppendLine("$(showDialog).css(\"overflow-x\", \"hidden\");");
            jb.AppendLine("$(showDialog).css(\"overflow-y\", \"auto\");");

            var sb = new StringBuilder();
            if (statement.Callback != null && statement.Callback.Function != null)
            {
                sb.Append("scope.");
                sb.Append(statement.Callback.Function.FunctionName);
                sb.Append("(");

                // Arguments are ordered by parameter name, the same ordering used elsewhere for
                // generated function signatures, so positions line up. A parameter with no bound
                // expression is passed as undefined. For example, parameters b bound to x and a
                // unbound give scope.f(undefined, scope.$eval("x")).
                var parameters = statement.Callback.Parameters.OrderBy(p => p.FunctionParameter.FilteredName).ToArray();
                for (int i = 0; i < parameters.Length; i++)
                {
                    var parameter = parameters[i];
                    if (i > 0) sb.Append(", ");
                    if (parameter.ExpressionParameter == null) { sb.Append("undefined"); continue; }
                    sb.Append("scope.$eval(\"");
                    sb.Append(parameter.ExpressionParameter.GetAngularExpression());
                    sb.Append("\")");
                }

                sb.Append(");");
            }
            var callback = sb.ToString();

            jb.AppendLine("var dialog = $(showDialog).kendoDialog({");
            jb.IncreaseIndent();

            jb.AppendLine("modal: true,");
            jb.AppendLine("resizable: false,");
            jb.AppendLine(string.Format("width: {0},", statement.View.Width + 18));
            // The French title sits inside a single-quoted JavaScript literal, so its single
            // quotes are escaped. A missing title yields an empty string.
            jb.AppendLine(string.Format("title: '{0}',", !string.IsNullOrEmpty(statement.Title.French) ? statement.Title.French.Replace("'", "\\'") : string.Empty));
            jb.AppendLine("buttons: {");
            jb.IncreaseIndent();

            string acceptLabel = null;
            if (!string.IsNullOrEmpty(statement.AcceptLabel.French)) acceptLabel = statement.AcceptLabel.French.Replace("'", "\\'");

            // Buttons are emitted with the accept button last and separated by commas. A custom
            // accept label replaces the default, which is "Retour" for Classic and "Oui" for the
            // others. For example, YesNoCancel emits Annuler, Non, then the accept label. Any
            // other mode leaves the buttons object empty.
            switch (statement.DialogMode)
            {
                case DialogMode.Classic:
                    acceptLabel = acceptLabel ?? "Retour";
                    AddDialogButton(jb, "dialog", acceptLabel, "Yes", callback);
                    break;

                case DialogMode.YesNo:
                    acceptLabel = acceptLabel ?? "Oui";
                    AddDialogButton(jb, "dialog", "Non", "No", callback);
                    jb.AppendLine(",");
                    AddDialogButton(jb, "dialog", acceptLabel, "Yes", callback);
                    break;

                case DialogMode.YesCancel:
                    acceptLabel = acceptLabel ?? "Oui";
                    AddDialogButton(jb, "dialog", "Annuler", "Cancel", callback);
                    jb.AppendLine(",");
                    AddDialogButton(jb, "dialog", acceptLabel, "Yes", callback);
                    break;

                case DialogMode.YesNoCancel:
                    acceptLabel = acceptLabel ?? "Oui";
                    AddDialogButton(jb, "dialog", "Annuler", "Cancel", callback);
                    jb.AppendLine(",");
                    AddDialogButton(jb, "dialog", "Non", "No", callback);
                    jb.AppendLine(",");
                    AddDialogButton(jb, "dialog", acceptLabel, "Yes", callback);
                    break;
            }
            jb.AppendLine();

            jb.DecreaseIndent();
            jb.AppendLine("}");

            jb.DecreaseIndent();
            jb.AppendLine("});");
            jb.AppendLine(string.Format("forms.Show_{0} = function() {{", statement.Lid));
            jb.IncreaseIndent();
            jb.AppendLine("dialog.open();");
            jb.DecreaseIndent();
            jb.AppendLine("};");

            jb.DecreaseIndent();
            jb.AppendLine("}");
            jb.DecreaseIndent();
            jb.AppendLine("};");

            jb.DecreaseIndent();
            jb.AppendLine("});");
            jb.AppendLine();
        }

        /// <summary>
        /// The label serves as both the button key and the caption. The generated click closes the
        /// dialog first. If a callback exists, it sets scope.closingMode to the mode during the
        /// callback and restores the previous value afterwards, so the called function can tell
        /// which button closed the dialog. The closing braces are written without a newline so the
        /// caller can append a comma.
        /// </summary>
        private void AddDialogButton(JavascriptBuilder jb, string dialog, string label, string mode, string callback)
        {
            jb.AppendLine(string.Format("{0}: {{ caption: '{0}', click: function() {{", label));
            jb.IncreaseIndent();
            jb.AppendLine(string.Format("dialog.close();", dialog));
            if (!string.IsNullOrEmpty(callback))
            {
                jb.AppendLine("var oldClosingMode = scope.closingMode;");
                jb.AppendLine(string.Format("scope.closingMode = '{0}';", mode));
                jb.AppendLine(string.Format("scope.$apply(function() {{ {0} }});", callback));
                jb.AppendLine(string.Format("scope.closingMode = oldClosingMode;", mode));
            }
            jb.DecreaseIndent();
            jb.Append("}}");
        }

        /// <summary>
        /// Emits forms.Create_&lt;Lid&gt;(scope, data). It creates a child scope s and sets
        /// s.data.model to the new item before adding fields. Fields are initialised in dependency
        /// order, so a default or formula evaluated with s.$eval already sees the fields it reads.
        /// The result has the same {model: item} shape as scope.data.
        /// </summary>
        private void BuildModelCreateFunction(JavascriptBuilder jb, Entities.Model model)
        {
            jb.AppendLine(string.Format("// {0}", model.Name));

            jb.AppendLine(string.Format("forms.Create_{0} = function(scope, data) {{", model.Lid));
            jb.IncreaseIndent();

            jb.AppendLine("var s = scope.$new();");

            jb.AppendLine("var item = {};");
            jb.AppendLine("s.data = {};");
            jb.AppendLine("s.data.model = item;");

            jb.AppendLine(string.Format("item.$type = \"{0}\";", model.Name));
            jb.AppendLine("item.$uniqueId = scope.new_guid();");

            foreach (var field in model.FieldsSortedByDependency)
            {
                // A single-insert field with exactly one possible reference gets its nested item
                // created at once. With several references the item model is not fixed, so it
                // starts as null.
                if (field is SingleInsertModelField)
                {
                    var singleInsert = (SingleInsertModelField)field;
                    if (singleInsert.References.Length == 1)
                    {
                        jb.Append("item.");
                        jb.Append(field.FilteredName);
                        jb.Append(" = { errors: [], item: forms.Create_");
                        jb.Append(singleInsert.References[0].Insert.Model.Lid.ToString());
                        jb.AppendLine("(s, {}) };");
                    }
                    else
                    {
                        jb.Append("item.");
                        jb.Append(field.FilteredName);
                        jb.AppendLine(" = { errors: [], item: null };");
                    }
                }
                else if (field is MultipleInsertModelField)
                {
                    jb.Append("item.");
                    jb.Append(field.FilteredName);
                    jb.AppendLine(" = { errors: [], items: [] };");
                }
                else if (field is ComputedModelField)
                {
                    jb.Append("item.");
                    jb.Append(field.FilteredName);
                    jb.Append(" = { errors: [], value: s.$eval(\"");
                    jb.Append(((ComputedModelField)field).Formula.GetAngularExpression());
                    jb.AppendLine("\") };");
                }
                else
                {
                    jb.Append("item.");
                    jb.Append(field.FilteredName);
                    jb.Append(" = { errors: [], value: s.$eval(\"");
                    jb.Append(field.GetDefaultValueAngularExpression());
                    jb.AppendLine("\") };");
                }

                // Non-persistent fields get a $<name>_ignore flag on the item.
                if (!field.Persistent)
                {
                    jb.AppendLine("item.$" + field.FilteredName + "_ignore = true;");
                }
            }

            // Values supplied in data overwrite the defaults, and the "in" test leaves absent keys
            // at their defaults. Multiple inserts take the supplied array as items, and every
            // other field takes it as value. Computed fields were evaluated before this overlay,
            // so their watches must refresh them afterwards.
            jb.AppendLine("if(data) {");
            jb.IncreaseIndent();
            foreach (var field in model.FieldsSortedByDependency)
            {
                if (field is MultipleInsertModelField)
                {
                    jb.AppendLine(string.Format("if(\"{0}\" in data) {{ item.{0}.items = data.{0}; }}", field.FilteredName));
                }
                else
                {
                    jb.AppendLine(string.Format("if(\"{0}\" in data) {{ item.{0}.value = data.{0}; }}", field.FilteredName));
                }
            }
            jb.DecreaseIndent();
            jb.AppendLine("}");

            jb.AppendLine("return {model: item};");

            jb.DecreaseIndent();
            jb.AppendLine("}");
            jb.AppendLine();
        }

        /// <summary>
        /// Emits forms.Add_&lt;Lid&gt;. A truthy append adds the new item at the end of the array,
        /// and otherwise it is inserted at the front.
        /// </summary>
        private void BuildModelAddFunction(JavascriptBuilder jb, Entities.Model model)
        {
            jb.AppendLine(string.Format("// {0}", model.Name));

            jb.AppendLine(string.Format("forms.Add_{0} = function(scope, items, data, append) {{", model.Lid));
            jb.IncreaseIndent();

            jb.AppendLine("if(append) {");
            jb.IncreaseIndent();
            jb.AppendLine(string.Format("items.push(forms.Create_{0}(scope, data));", model.Lid));
            jb.DecreaseIndent();
            jb.AppendLine("} else {");
            jb.IncreaseIndent();
            jb.AppendLine(string.Format("items.unshift(forms.Create_{0}(scope, data));", model.Lid));
            jb.DecreaseIndent();
            jb.AppendLine("}");

            jb.DecreaseIndent();
            jb.AppendLine("}");
            jb.AppendLine();
        }

        /// <summary>
        /// Emits directive fmScope&lt;Lid&gt;, which gives each use its own child scope. It tracks
        /// $index from an optional fm-index attribute, then adds root-only lifecycle handlers, the
        /// model's functions, child function-call relays, event handlers, save-rule watches, data
        /// binding, computed-field watches, insert title and visibility, filters, and message
        /// handling, in that order.
        /// </summary>
        private void BuildModelScope(JavascriptBuilder jb, Entities.Model model)
        {
            jb.AppendLine(string.Format("// {0}", model.Name));

            jb.AppendLine(string.Format("forms_angular.directive(\"fmScope{0}\", function ($parse) {{", model.Lid));
            jb.IncreaseIndent();

            jb.AppendLine("return {");
            jb.IncreaseIndent();

            jb.AppendLine("scope: true,");
            jb.AppendLine("link: function(scope, element, attrs, controller) {");
            jb.IncreaseIndent();

            jb.AppendLine("scope.$idTracker = scope.new_guid();");

            jb.AppendLine("if(attrs.fmIndex) {");
            jb.IncreaseIndent();
            jb.AppendLine("scope.$index = 0;");
            jb.AppendLine("scope.$watch(attrs.fmIndex, function(newValue) {");
            jb.IncreaseIndent();
            jb.AppendLine("scope.$index = newValue;");
            jb.DecreaseIndent();
            jb.AppendLine("});");
            jb.DecreaseIndent();
            jb.AppendLine("}");

            // Only the root model's scope listens for the initOnCreate and initOnEdit broadcasts
            // and runs the descriptor's OnCreate or OnEdit body. On $destroy it removes the window
            // message listener, so a destroyed scope stops receiving messages.
            if (m_model.Descriptor.Lid == model.Lid)
            {
                jb.AppendLine("scope.$on('initOnCreate', function() {");
                jb.IncreaseIndent();
                m_model.Descriptor.OnCreateFunction.GetJavascriptBody(this, jb);
                jb.DecreaseIndent();
                jb.AppendLine("});");

                jb.AppendLine("scope.$on('initOnEdit', function() {");
                jb.IncreaseIndent();
                m_model.Descriptor.OnEditFunction.GetJavascriptBody(this, jb);
                jb.DecreaseIndent();
                jb.AppendLine("});");

                jb.AppendLine("scope.$on('$destroy', function() {");
                jb.IncreaseIndent();
                jb.AppendLine("window.removeEventListener(\"message\", scope.ReceiveCustomMessage, false);");
                jb.DecreaseIndent();
                jb.AppendLine("});");
            }


            foreach (var function in model.AllFunctions)
            {
                function.GetJavascript(this, jb);
            }

            // Gère les appels de fonctions depuis les contrôles de formulaires fils
            foreach (var fc in m_view.RegistrationContext.InsertFunctionCallStatements.Where(i => i.InsertField.References[0].Insert.Model.Lid == model.Lid))
            {
                // Relays a named event to a function in child insert scopes. The event carries a
                // row index and arguments in name order, and only the scope whose $index equals
                // that index calls the function. For example, broadcasting index 2 reaches only
                // the third row of a multiple insert.
                jb.Append("scope.$on('");
                jb.Append(fc.EventName);
                jb.Append("', function(event, index");
                if (fc.FunctionCall.Function.Parameters.Length > 0)
                {
                    jb.Append(", ");
                    jb.Append(string.Join(", ", fc.FunctionCall.Function.Parameters.Select(p => p.FilteredName).OrderBy(fn => fn)));
                }
                jb.AppendLine(") {");
                jb.IncreaseIndent();
                jb.AppendLine("if (index == scope.$eval(\"$index\")) {");
                jb.IncreaseIndent();
                jb.Append("scope.");
                jb.Append(fc.FunctionCall.Function.FunctionName);
                jb.Append("(");
                if (fc.FunctionCall.Function.Parameters.Length > 0)
                {
                    jb.Append(string.Join(", ", fc.FunctionCall.Function.Parameters.Select(p => p.FilteredName).OrderBy(fn => fn)));
                }
                jb.AppendLine(");");
                jb.DecreaseIndent();
                jb.AppendLine("}");
                jb.DecreaseIndent();
                jb.AppendLine("});");
            }

            foreach (var statement in m_view.RegistrationContext.CreateFicheInContainerStatements.Where(i => i.GetAncestor<Entities.Model>().Lid == model.Lid))
            {
            }

            foreach (var handler in model.EventHandlers)
            {
                handler.GetJavascript(jb);
            }

            // For each save-mode rule, the generated watch re-evaluates the formula. When it is
            // truthy, the rule's error, found by matching $id to the rule id, is removed from each
            // linked field. When it is falsy, the error is pushed only if it is not already there,
            // so a field never holds the same rule's error twice.
            foreach (var validationRule in model.ValidationRules.Where(v => v.ValidationMode == ValidationRuleMode.Save))
            {
                jb.AppendLine("scope.$watch(");
                jb.IncreaseIndent();
                jb.AppendLine(string.Format("\"{0}\",", validationRule.Formula.GetAngularExpression().Replace("\"", "\\\"")));
                jb.AppendLine("function(newValue) {");
                jb.IncreaseIndent();

                jb.AppendLine("if(newValue) {");
                jb.IncreaseIndent();

                foreach (var mf in validationRule.Fields)
                {
                    jb.AppendLine(string.Format("for(var i = 0; i < scope.data.model.{0}.errors.length; i++) {{", mf.ModelField.FilteredName));
                    jb.IncreaseIndent();
                    jb.AppendLine(string.Format("if('{0}' == scope.data.model.{1}.errors[i].$id) {{", Convention.FormatGuid(validationRule.Id), mf.ModelField.FilteredName));
                    jb.IncreaseIndent();
                    jb.AppendLine(string.Format("scope.data.model.{0}.errors.splice(i, 1);", mf.ModelField.FilteredName));
                    jb.AppendLine("break;");
                    jb.DecreaseIndent();
                    jb.AppendLine("}");
                    jb.DecreaseIndent();
                    jb.AppendLine("}");
                }

                jb.DecreaseIndent();
                jb.AppendLine("} else {");
                jb.IncreaseIndent();

                foreach (var mf in validationRule.Fields)
                {
                    jb.AppendLine(string.Format("var errorFound = false;"));
                    jb.AppendLine(string.Format("for(var i = 0; i < scope.data.model.{0}.errors.length; i++) {{", mf.ModelField.FilteredName));
                    jb.IncreaseIndent();
                    jb.AppendLine(string.Format("if('{0}' == scope.data.model.{1}.errors[i].$id) {{", Convention.FormatGuid(validationRule.Id), mf.ModelField.FilteredName));
                    jb.IncreaseIndent();
                    jb.AppendLine(string.Format("errorFound = true;"));
                    jb.DecreaseIndent();
                    jb.AppendLine("}");
                    jb.DecreaseIndent();
                    jb.AppendLine("}");
                    jb.AppendLine(string.Format("if(!errorFound) {{", Convention.FormatGuid(validationRule.Id), mf.ModelField.FilteredName));
                    jb.IncreaseIndent();
                    jb.AppendLine(string.Format("scope.data.model.{0}.errors.push({{ $id: \"{1}\", $msg: \"{2}\" }})", mf.ModelField.FilteredName, Convention.FormatGuid(validationRule.Id), validationRule.ErrorMessage.French));
                    jb.DecreaseIndent();
                    jb.AppendLine("}");
                }

                jb.DecreaseIndent();
                jb.AppendLine("}");

                jb.DecreaseIndent();
                jb.AppendLine("}");
                jb.DecreaseIndent();
                jb.AppendLine(");");
            }

            // Reads the fm-scope<Lid> attribute on the parent scope and copies the result into
            // this child scope's data. With fm-scope12="data", the child follows the parent's data
            // even when that object is replaced.
            jb.AppendLine(string.Format("scope.$parent.$watch(attrs.fmScope{0}, function (newValue) {{", model.Lid));
            jb.IncreaseIndent();
            jb.AppendLine("scope.data = newValue;");
            jb.DecreaseIndent();
            jb.AppendLine("});");

            // Integer computed fields are rounded with fm_ex_round to zero decimals, so a formula
            // result of 2.6 is stored as 3. Other computed fields receive the raw result.
            foreach (var field in model.AllFields)
            {
                if (field is ComputedModelField)
                {
                    jb.AppendLine("scope.$watch(");
                    jb.IncreaseIndent();
                    jb.AppendLine(string.Format("\"{0}\",", ((ComputedModelField)field).GetAngularExpression().Replace("\"", "\\\"")));
                    jb.AppendLine("function(newValue) {");
                    jb.IncreaseIndent();
                    jb.AppendLine("if(scope.data) {");
                    jb.IncreaseIndent();
                    if (field is ComputedIntegerModelField)
                    {
                        jb.AppendLine(string.Format("scope.data.model.{0}.value = scope.fm_ex_round(newValue,0);", field.FilteredName));
                    }
                    else
                    {
                        jb.AppendLine(string.Format("scope.data.model.{0}.value = newValue;", field.FilteredName));
                    }
                    jb.DecreaseIndent();
                    jb.AppendLine("}");
                    jb.DecreaseIndent();
                    jb.AppendLine("}");
                    jb.DecreaseIndent();
                    jb.AppendLine(");");
                }
            }

            // When the model belongs to an insert, the insert's title feeds $title. Visibility
            // feeds $visibility, which defaults to true when there is no visibility expression.
            if (model.Parent is Entities.Insert)
            {
                var title = ((Entities.Insert)model.Parent).Title;
                if (title != null)
                {
                    jb.AppendLine("scope.$watch(");
                    jb.IncreaseIndent();
                    jb.AppendLine(string.Format("\"{0}\",", title.GetAngularExpression().Replace("\"", "\\\"")));
                    jb.AppendLine("function(newValue) {");
                    jb.IncreaseIndent();
                    jb.AppendLine("scope.$title = newValue;");
                    jb.DecreaseIndent();
                    jb.AppendLine("}");
                    jb.DecreaseIndent();
                    jb.AppendLine(");");
                }

                var visibility = ((Entities.Insert)model.Parent).Visibility;
                if (visibility != null)
                {
                    jb.AppendLine("scope.$watch(");
                    jb.IncreaseIndent();
                    jb.AppendLine(string.Format("\"{0}\",", visibility.GetAngularExpression()));
                    jb.AppendLine("function(newValue) {");
                    jb.IncreaseIndent();
                    jb.AppendLine("scope.$visibility = newValue;");
                    jb.DecreaseIndent();
                    jb.AppendLine("}");
                    jb.DecreaseIndent();
                    jb.AppendLine(");");
                }
                else
                {
                    jb.AppendLine("scope.$visibility = true;");
                }
            }

            // A filter is emitted only in the directive of the model that encloses it, found
            // through its IModelScope ancestor.
            foreach (var filter in m_view.RegistrationContext.Filters)
            {
                var m = ((IModelScope)filter.GetAncestor(typeof(IModelScope))).GetModel();
                if (m == model)
                    BuildFilter(jb, filter);
            }

            // Message handling is generated only for a model that owns at least one post-message
            // handler. Messages whose command matches no handler fall through the switch without
            // any effect.
            if (m_view.RegistrationContext.PostMessages.Count > 0)
            {
                var messageHandlers = new List<PostMessageHandlerFunction>();

                foreach (var pmf in m_view.RegistrationContext.PostMessages)
                {
                    var m = ((IModelScope)pmf.GetAncestor(typeof(IModelScope))).GetModel();
                    if (m == model)
                        messageHandlers.Add(pmf);
                }

                if (messageHandlers.Count > 0)
                {
                    jb.AppendLine("scope.ReceiveCustomMessage = function(event) {");
                    jb.IncreaseIndent();

                    // Only messages from the page's own origin reach the scope's functions.
                    jb.AppendLine("if (event.origin === window.location.origin && HasValue(event.data)) {");
                    jb.IncreaseIndent();

                    // JSON.parse throws in the browser when the message data is not valid JSON,
                    // and the handler then stops for that message.
                    jb.AppendLine("var data = JSON.parse(event.data);");
                    // The command name is looked up in this order: data.CommandName,
                    // data.EventName, data.data.CommandName, data.data.EventName. If all are
                    // absent the result is null and nothing is dispatched.
                    jb.AppendLine("var commandName = HasValue(data.CommandName) ? data.CommandName : ");
                    jb.AppendLine("    HasValue(data.EventName) ? data.EventName : ");
                    jb.AppendLine("    !HasValue(data.data) ? null : ");
                    jb.AppendLine("    HasValue(data.data.CommandName) ? data.data.CommandName : ");
                    jb.AppendLine("    HasValue(data.data.EventName) ? data.data.EventName : null;");

                    jb.AppendLine("if(HasValue(commandName)) {");
                    jb.IncreaseIndent();

                    jb.AppendLine("switch (commandName) {");
                    jb.IncreaseIndent();

                    foreach (var pmf in messageHandlers)
                    {
                        jb.AppendLine(string.Format("case \"{0}\":", pmf.Name));
                        jb.IncreaseIndent();

                        jb.Append(string.Format("scope.{0}(", pmf.Function.FunctionName));
                        var index = 0;
                        foreach (var p in pmf.Function.Parameters.OrderBy(p => p.FilteredName))
                        {
                            if (index > 0) jb.Append(", ");
                            // Each argument is read from the top-level message property with the
                            // parameter's name, falling back to data.data. Arguments are in
                            // parameter-name order to match the function signature.
                            jb.Append(string.Format("HasValue(data[\"{0}\"])?data[\"{0}\"]:data.data[\"{0}\"]", p.FilteredName));
                            index++;
                        }
                        jb.AppendLine(");");
                        jb.AppendLine("break;");

                        jb.DecreaseIndent();
                    }

                    jb.DecreaseIndent();
                    jb.AppendLine("}");

                    jb.DecreaseIndent();
                    jb.AppendLine("}");

                    jb.DecreaseIndent();
                    jb.AppendLine("}");

                    jb.DecreaseIndent();
                    jb.AppendLine("}");

                    jb.AppendLine("window.addEventListener(\"message\", scope.ReceiveCustomMessage, false);");
                }
            }

            jb.DecreaseIndent();
            jb.AppendLine("}");

            jb.DecreaseIndent();
            jb.AppendLine("};");

            jb.DecreaseIndent();
            jb.AppendLine("});");
            jb.AppendLine();
        }

        #endregion

        #region Serialization 

        /// <summary>
        /// Nullable Guids are written as strings or null, and EtatValidation is written as a byte.
        /// ObjectNodeToContextData reads the same keys back.
        /// </summary>
        private static ObjectNode ContextDataToObjectNode(ContextData data)
        {
            var node = new ObjectNode();
            node.Add("SessionId", data.SessionId);
            node.Add("SiteCode", data.SiteCode);
            node.Add("DateCreation", data.DateCreation);
            node.Add("DateModification", data.DateModification);
            node.Add("IntervenantId", data.IntervenantId);
            node.Add("IntervenantModifieurId", data.IntervenantModifieurId);
            node.Add("EtatValidation", (byte)data.EtatValidation);
            node.Add("EtatValidationDateModification", data.EtatValidationDateModification);
            node.Add("EtatValidationIntervenantId", data.EtatValidationIntervenantId);
            node.Add("FicheId", data.FicheId);
            node.Add("FicheIsChild", data.FicheIsChild);
            node.Add("FicheIsNew", data.FicheIsNew);
            node.Add("FicheParentId", data.FicheParentId);
            node.Add("FicheDocumentId", data.FicheDocumentId.HasValue ? data.FicheDocumentId.Value.ToString() : null);
            node.Add("PatientId", data.PatientId);
            node.Add("PatientIdentity", data.PatientIdentity);
            node.Add("PatientFirstName", data.PatientFirstName);
            node.Add("PatientLastName", data.PatientLastName);
            node.Add("PatientBirthName", data.PatientBirthName);
            node.Add("PatientBirthdate", data.PatientBirthdate);
            node.Add("PatientSexe", data.PatientSexe);
            node.Add("PatientSituation", data.PatientSituation);
            node.Add("PatientIpp", data.PatientIpp);
            node.Add("UserId", data.UserId);
            node.Add("UserFirstName", data.UserFirstName);
            node.Add("UserLastName", data.UserLastName);
            node.Add("UserCompleteName", data.UserCompleteName);
            node.Add("UserTitle", data.UserTitle);
            node.Add("UserFavorite", data.UserFavorite);
            node.Add("ResponsabilityCenterCode", data.ResponsabilityCenterCode);
            node.Add("ResponsabilityCenterName", data.ResponsabilityCenterName);
            node.Add("UniteFonctionnelleCode", data.UniteFonctionnelleCode);
            node.Add("UniteFonctionnelleLibelle", data.UniteFonctionnelleLibelle);
            node.Add("ResponsabilityCenterCodeCreation", data.ResponsabilityCenterCodeCreation);
            node.Add("ResponsabilityCenterCodeEdition", data.ResponsabilityCenterCodeEdition);
            node.Add("ResponsabilityCenterCodeRattachement", data.ResponsabilityCenterCodeRattachement);
            node.Add("DossierSpecialiteId", data.DossierSpecialiteId == null ? null : data.DossierSpecialiteId.Value.ToString());
            node.Add("SpecialityCodes", data.SpecialityCodes != null ? data.SpecialityCodes : null);
            node.Add("DocumentName", data.DocumentName);
            node.Add("DocumentId", data.DocumentId == null ? null : data.DocumentId.Value.ToString());
            node.Add("DocumentSelectionId", data.DocumentSelectionId == null ? null : data.DocumentSelectionId.Value.ToString());
            node.Add("NomenclatureElementId", data.NomenclatureElementId == null ? null : data.NomenclatureElementId.Value.ToString());
            node.Add("Venue", data.Venue);
            node.Add("FormulaireSelectionParametrageIsVisible", data.FormulaireSelectionParametrageIsVisible);

            return node;
        }

        /// <summary>
        /// EtatValidation, FicheId, PatientId and UserId are cast to non-nullable types, so the
        /// node has to carry them. Guid strings go through Guid.Parse, which throws FormatException
        /// on malformed text. A missing SpecialityCodes array becomes an empty array rather than
        /// null, and every element must be a StringNode.
        /// </summary>
        private static ContextData ObjectNodeToContextData(ObjectNode node)
        {
            var data = new ContextData();
            data.SessionId = (long?)node.GetNumber("SessionId");
            data.SiteCode = node.GetString("SiteCode");
            data.DateCreation = node.GetDate("DateCreation");
            data.DateModification = node.GetDate("DateModification");
            data.IntervenantId = (int?)node.GetNumber("IntervenantId");
            data.IntervenantModifieurId = (int?)node.GetNumber("IntervenantModifieurId");
            data.EtatValidation = (EtatValidation)(int)node.GetNumber("EtatValidation");
            data.EtatValidationDateModification = node.GetDate("EtatValidationDateModification");
            data.EtatValidationIntervenantId = (int?)node.GetNumber("EtatValidationIntervenantId");
            data.FicheId = (int)node.GetNumber("FicheId");
            data.FicheIsChild = node.GetBool("FicheIsChild").GetValueOrDefault(false);
            data.FicheIsNew = node.GetBool("FicheIsNew").GetValueOrDefault(false);
            data.FicheParentId = (int?)node.GetNumber("FicheParentId");

            string documentId = node.GetString("FicheDocumentId");
            data.FicheDocumentId = documentId != null ? Guid.Parse(documentId) : (Guid?)null;

            data.PatientId = (int)node.GetNumber("PatientId");
            data.PatientFirstName = node.GetString("PatientFirstName");
            data.PatientLastName = node.GetString("PatientLastName");
            data.PatientIdentity = node.GetString("PatientIdentity");
            data.PatientBirthdate = node.GetDate("PatientBirthdate");
            data.PatientBirthName = node.GetString("PatientBirthName");
            data.PatientSexe = node.GetString("PatientSexe");
            data.PatientSituation = node.GetString("PatientSituation");
            data.PatientIpp = node.GetString("PatientIpp");
            data.UserId = (int)node.GetNumber("UserId");
            data.UserFirstName = node.GetString("UserFirstName");
            data.UserLastName = node.GetString("UserLastName");
            data.UserCompleteName = node.GetString("UserCompleteName");
            data.UserTitle = node.GetString("UserTitle");
            data.UserFavorite = (int?)node.GetNumber("UserFavorite");
            data.ResponsabilityCenterCode = node.GetString("ResponsabilityCenterCode");
            data.ResponsabilityCenterName = node.GetString("ResponsabilityCenterName");
            data.UniteFonctionnelleCode = node.GetString("UniteFonctionnelleCode");
            data.UniteFonctionnelleLibelle = node.GetString("UniteFonctionnelleLibelle");
            data.ResponsabilityCenterCodeCreation = node.GetString("ResponsabilityCenterCodeCreation");
            data.ResponsabilityCenterCodeEdition = node.GetString("ResponsabilityCenterCodeEdition");
            data.ResponsabilityCenterCodeRattachement = node.GetString("ResponsabilityCenterCodeRattachement");

            ArrayNode anSpecialityCodes = node.GetArray("SpecialityCodes");
            if (anSpecialityCodes != null)
            {
                data.SpecialityCodes = new string[anSpecialityCodes.Count];
                for (int i = 0; i < anSpecialityCodes.Count; i++)
                {
                    data.SpecialityCodes[i] = ((StringNode)anSpecialityCodes[i]).Value;
                }
            }
            else
            {
                data.SpecialityCodes = new string[0];
            }

            data.DocumentName = node.GetString("DocumentName");

            string dossierSpecialiteId = node.GetString("DossierSpecialiteId");
            data.DossierSpecialiteId = dossierSpecialiteId != null ? Guid.Parse(dossierSpecialiteId) : (Guid?)null;

            string documentIdContext = node.GetString("DocumentId");
            data.DocumentId = documentIdContext != null ? Guid.Parse(documentIdContext) : (Guid?)null;

            string documentSelectionId = node.GetString("DocumentSelectionId");
            data.DocumentSelectionId = documentSelectionId != null ? Guid.Parse(documentSelectionId) : (Guid?)null;

            data.Venue = node.GetString("Venue");

            string elementId = node.GetString("NomenclatureElementId");
            data.NomenclatureElementId = elementId != null ? Guid.Parse(elementId) : (Guid?)null;

            data.FormulaireSelectionParametrageIsVisible = node.GetBool("FormulaireSelectionParametrageIsVisible").GetValueOrDefault(false);

            return data;
        }

        /// <summary>
        /// When ContextData is null this returns the JSON of an empty object, so the client always
        /// gets a scope.context object.
        /// </summary>
        private string GetContextData()
        {
            ObjectNode node = new ObjectNode();
            if (ContextData != null)
            {
                node = ContextDataToObjectNode(ContextData);
            }
            return node.ToJSON();
        }

        /// <summary>
        /// Dictionary indexing throws KeyNotFoundException if the nomenclature was never loaded.
        /// Each item's data gets a 0-based $index in list order, so the third top-level item
        /// carries $index 2.
        /// </summary>
        public ObjectNode GetNomenclatureNode(Entities.Nomenclature nomenclature)
        {
            var node = new ObjectNode();

            var items = new ArrayNode();
            var i = 0;
            foreach (var item in m_nomenclatures[nomenclature])
            {
                var child = item.GetData();
                child.Add("$index", new NumberNode(i));
                items.Add(child);
                i++;
            }
            node.Add("items", items);

            return node;
        }

        public ModelBookmarkValueCollection GetModelBookmarkValues()
        {
            try
            {
                PushContext();
                return m_model.GetBookmarkValues(this, null);
            }
            finally
            {
                PopContext();
            }
        }

        #endregion

        #region Printing

        /// <summary>
        /// Replaces %code% placeholders with ContextData values. Codes are matched
        /// case-insensitively, unknown codes produce nothing, and %% produces a literal %. For
        /// example, "%NOM_PATIENT% (%ipp_patient%) 5%%" with last name DOE and IPP 42 gives "DOE
        /// (42) 5%". Text after an unclosed % is dropped. The result is one Run in the theme text
        /// colour.
        /// </summary>
        private Inline[] CreatePdfInlines(PrintingContext printingContext, string s, Font font, int size)
        {
            List<Inline> results = new List<Inline>();

            StringBuilder currentText = new StringBuilder();
            bool inCode = false;
            StringBuilder currentCode = new StringBuilder();

            foreach (char c in s)
            {
                if (inCode)
                {
                    if (c == '%')
                    {
                        string code = currentCode.ToString();
                        string codeLower = code.ToLower();
                        currentCode.Length = 0;
                        switch (codeLower)
                        {
                            case "":
                                currentText.Append('%');
                                break;
                            case "nom_naissance_patient":
                                currentText.Append(ContextData != null ? ContextData.PatientBirthName : string.Empty);
                                break;
                            case "nom_patient":
                                currentText.Append(ContextData != null ? ContextData.PatientLastName : string.Empty);
                                break;
                            case "prenom_patient":
                                currentText.Append(ContextData != null ? ContextData.PatientFirstName : string.Empty);
                                break;
                            case "sexe_patient":
                                currentText.Append(ContextData != null ? ContextData.PatientSexe : string.Empty);
                                break;
                            case "ipp_patient":
                                currentText.Append(ContextData != null ? ContextData.PatientIpp : string.Empty);
                                break;
                            case "centre_responsabilite":
                                currentText.Append(ContextData != null ? ContextData.ResponsabilityCenterName : string.Empty);
                                break;
                            case "date_naissance_patient":
                                currentText.Append(ContextData != null && ContextData.PatientBirthdate != null ? ContextData.PatientBirthdate.Value.ToString("d") : string.Empty);
                                break;
                            case "nom_document":
                                currentText.Append(ContextData != null ? ContextData.DocumentName : string.Empty);
                                break;
                            default:
                                if (codeLower.StartsWith("sexe_patient|"))
                                {
                                    // The form is sexe_patient|male|female|other. A PatientSexe of
                                    // "homme" or "femme", compared case-insensitively, picks the
                                    // first or second text, and any other value picks the third.
                                    // For example, "sexe_patient|Monsieur|Madame|" with FEMME
                                    // gives Madame. Nothing is written when ContextData is null or
                                    // the pattern does not match.
                                    var re = System.Text.RegularExpressions.Regex.Match(code, @"^sexe_patient\|(.*)\|(.*)\|(.*)$", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                                    if (re.Success)
                                    {
                                        if (ContextData != null)
                                        {
                                            if (string.Compare(ContextData.PatientSexe, "homme", true) == 0)
                                            {
                                                currentText.Append(re.Groups[1].Value);
                                            }
                                            else if (string.Compare(ContextData.PatientSexe, "femme", true) == 0)
                                            {
                                                currentText.Append(re.Groups[2].Value);
                                            }
                                            else
                                            {
                                                currentText.Append(re.Groups[3].Value);
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                        inCode = false;
                    }
                    else
                    {
                        currentCode.Append(c);
                    }
                }
                else
                {
                    if (c == '%')
                    {
                        inCode = true;
                    }
                    else
                    {
                        currentText.Append(c);
                    }
                }
            }

            results.Add(new Run(currentText.ToString(), font, size, Theme.TextColor, null, false));

            return results.ToArray();
        }

        /// <summary>
        /// Turns the header XML into printing elements. Only Header and Line are recognised, and
        /// any other element name throws.
        /// </summary>
        private Element CreatePdfElement(PrintingContext printingContext, XmlElement element)
        {
            switch (element.LocalName)
            {
                // The Image attribute must be a Guid naming a file module parameter, or new Guid
                // throws FormatException. The bitmap width is converted to centimetres and then
                // scaled by the document resolution. For example, 300 px at 150 dpi gives
                // 300/150×2.54 = 5.08, and size is 5.08 times HorizontalResolution.
                case "Header":
                    {
                        var path = element.GetAttribute("Image");
                        FileModuleParameter image = null;
                        Forms.Printing.Image imgLogo = null;
                        double size = 0;

                        if (!string.IsNullOrWhiteSpace(path))
                        {
                            image = m_module.Descriptor.GetEntity<FileModuleParameter>(new Guid(path));
                        }

                        if (image != null)
                        {
                            var data = m_module.Descriptor.Host.GetFileModuleParameterValue(image, this.ContextData.DossierSpecialiteId, this.ContextData.ResponsabilityCenterCode);
                            if (data != null && data.Length > 0)
                            {
                                var bm = new System.Drawing.Bitmap(new System.IO.MemoryStream(data));
                                var centimeters = bm.Width / bm.HorizontalResolution * 2.54;
                                size = centimeters * printingContext.Document.HorizontalResolution;
                                imgLogo = new Forms.Printing.Image(bm, (int)size);
                                imgLogo.HorizontalAlignment = 0.5;
                                imgLogo.VerticalAlignment = 0.5;
                            }
                        }

                        // The text column takes the page width minus 24 and minus the logo size.
                        // When there is no logo, size stays 0.
                        double availableWidth = printingContext.Document.PageUnitWidth - 24 - size;

                        var elements = new List<Element>();
                        foreach (var child in element.ChildNodes.OfType<XmlElement>())
                        {
                            elements.Add(CreatePdfElement(printingContext, child));
                        }

                        var border = new Border(new Grid(new double[] { 1 }, elements, null, null, null), 2, null, null);

                        if (imgLogo != null)
                        {
                            // Left, or any unrecognised position, puts the logo in a column before
                            // the bordered text, and Right puts it after. Top and Bottom stack the
                            // two in a single column.
                            switch (element.GetAttribute("Position"))
                            {
                                case "Left":
                                default:
                                    return new Grid(new double[] { size, availableWidth }, new Element[] { imgLogo, border }, null, null, null);

                                case "Right":
                                    return new Grid(new double[] { availableWidth, size }, new Element[] { border, imgLogo }, null, null, null);

                                case "Top":
                                    return new Grid(new double[] { 1 }, new Element[] { imgLogo, border }, null, null, null);

                                case "Bottom":
                                    return new Grid(new double[] { 1 }, new Element[] { border, imgLogo }, null, null, null);
                            }
                        }
                        else
                        {
                            return border;
                        }
                    }

                // Size defaults to 10, and a non-numeric Size makes int.Parse throw. Alignment and
                // style fall back to Left and the normal font. HorizontalAlignment follows the
                // text alignment, with 0, 0.5 and 1 for Left, Center and Right.
                case "Line":
                    {
                        int size = 10;
                        var tsize = element.GetAttribute("Size");
                        if (!string.IsNullOrEmpty(tsize)) size = int.Parse(tsize);

                        TextAlignment alignment = TextAlignment.Left;
                        switch (element.GetAttribute("Alignment"))
                        {
                            case "Left":
                                alignment = TextAlignment.Left;
                                break;

                            case "Center":
                                alignment = TextAlignment.Center;
                                break;

                            case "Right":
                                alignment = TextAlignment.Right;
                                break;
                        }

                        Font font = printingContext.NormalFont;
                        switch (element.GetAttribute("Style"))
                        {
                            case "Bold":
                                font = printingContext.BoldFont;
                                break;

                            case "Italic":
                                font = printingContext.ItalicFont;
                                break;
                        }

                        var text = new Forms.Printing.Text(CreatePdfInlines(printingContext, element.InnerText, font, size), font, false, size, alignment, true);

                        switch (alignment)
                        {
                            case TextAlignment.Left: text.HorizontalAlignment = 0; break;
                            case TextAlignment.Center: text.HorizontalAlignment = 0.5; break;
                            case TextAlignment.Right: text.HorizontalAlignment = 1; break;
                        }
                        return text;
                    }

                default:
                    throw new Exception("Unknown element " + element.LocalName);
            }
        }

        private Forms.Printing.Element CreatePdfHeader(PrintingContext printingContext, Entities.Form form)
        {
            return CreatePdfHeader(printingContext, form.PrintingHeader);
        }

        private Forms.Printing.Element CreatePdfHeader(PrintingContext printingContext, Entities.Page page)
        {
            return CreatePdfHeader(printingContext, page.PrintingHeader);
        }

        /// <summary>
        /// Without a header parameter, it falls back to the text parameter stored under a fixed id,
        /// and any lookup exception is swallowed. The host supplies XML for the current specialty
        /// and responsibility centre. A parse or rendering failure puts the exception text into the
        /// PDF in bold instead of throwing. An empty value returns null, which means no header.
        /// </summary>
        private Forms.Printing.Element CreatePdfHeader(PrintingContext printingContext, TextModuleParameter parameter)
        {
            if (parameter == null)
            {
                try
                {
                    parameter = m_module.Descriptor.GetEntity<TextModuleParameter>(new Guid("17b2ffe1-c4cb-49a3-8cad-0108d5d71147"));
                }
                catch { }
            }

            if (parameter != null)
            {
                string xml = m_module.Descriptor.Host.GetTextModuleParameterValue(parameter, this.ContextData.DossierSpecialiteId, this.ContextData.ResponsabilityCenterCode);
                if (!string.IsNullOrWhiteSpace(xml))
                {
                    var doc = new XmlDocument();
                    try
                    {
                        doc.LoadXml(xml);
                        return CreatePdfElement(printingContext, doc.DocumentElement);
                    }
                    catch (Exception ex)
                    {
                        return new Forms.Printing.Text(ex.ToString(), printingContext.BoldFont, false, 13, Forms.Printing.Color.Black, Forms.Printing.TextAlignment.Left, true);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds a line such as "DOE Jane, née SMITH le &lt;short date&gt;, IPP 42". The birth
        /// segment appears only when a birth name differs from the last name, compared
        /// case-insensitively, or when a birthdate is known. Homme and femme pick né or née, and
        /// any other value picks né(e). A birth name equal to the last name is omitted.
        /// </summary>
        private string GetPatientDescription()
        {
            StringBuilder sb = new StringBuilder();

            if (!string.IsNullOrEmpty(this.ContextData.PatientLastName))
            {
                sb.Append(this.ContextData.PatientLastName);
            }
            if (!string.IsNullOrEmpty(this.ContextData.PatientFirstName))
            {
                if (sb.Length > 0)
                {
                    sb.Append(' ');
                }
                sb.Append(this.ContextData.PatientFirstName);
            }
            if ((!string.IsNullOrEmpty(this.ContextData.PatientBirthName) && string.Compare(this.ContextData.PatientBirthName, this.ContextData.PatientLastName, true) != 0) ||
                this.ContextData.PatientBirthdate != null)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }

                if (string.Compare(this.ContextData.PatientSexe, "homme", true) == 0)
                {
                    sb.Append("né");
                }
                else if (string.Compare(this.ContextData.PatientSexe, "femme", true) == 0)
                {
                    sb.Append("née");
                }
                else
                {
                    sb.Append("né(e)");
                }

                if (!string.IsNullOrEmpty(this.ContextData.PatientBirthName) && string.Compare(this.ContextData.PatientBirthName, this.ContextData.PatientLastName, true) != 0)
                {
                    sb.Append(' ');
                    sb.Append(this.ContextData.PatientBirthName);
                }

                if (this.ContextData.PatientBirthdate != null)
                {
                    sb.Append(" le ");
                    sb.Append(this.ContextData.PatientBirthdate.Value.ToShortDateString());
                }
            }
            if (!string.IsNullOrEmpty(this.ContextData.PatientIpp))
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append("IPP ");
                sb.Append(this.ContextData.PatientIpp);
            }
            return sb.ToString();
        }

        public byte[] GetViewAsPdf(List<SubFormIdentifier> identifiers)
        {
            bool oldmode = this.InPDFGeneration;
            this.InPDFGeneration = true;
            try
            {
                this.InPDFGeneration = true;
                PushContext();

                m_model.OnFichePrinting();

                var document = new Forms.Printing.Document();
                document.Margin = 1.0 * document.HorizontalResolution;

                var printingContext = new PrintingContext(document, identifiers);

                document.HeaderFooterFont = printingContext.NormalFont;
                document.HeaderFooterFontSize = 8;
                document.ShowPageNumber = true;
                document.Footer = string.Format("{0} - {1}", this.ContextData.DocumentName, GetPatientDescription());

                Forms.Printing.Element header = null;

                if (this.IsFormContext)
                {
                    header = CreatePdfHeader(printingContext, m_view.GetAncestor<Entities.Form>());
                }
                else if (this.IsPageContext)
                {
                    header = CreatePdfHeader(printingContext, m_view.GetAncestor<Entities.Page>());
                }

                // The view is drawn at its designed width and scaled to the printable width. For
                // example, PageUnitWidth 2100, Margin 100 and view width 800 give (2100 − 190)/800
                // = 2.3875.
                Forms.Printing.Element element = m_view.GeneratePdf(this, printingContext, m_model);
                element = new Forms.Printing.ScaleTransform((document.PageUnitWidth - (document.Margin * 1.9)) / (double)this.m_view.Width, element);

                if (header == null)
                {
                    document.Content = element;
                }
                else
                {
                    // The empty label is a spacer row between the header and the view content.
                    document.Content = new Forms.Printing.Grid(new double[] { 1 }, new Forms.Printing.Element[] { header, printingContext.CreateLabel(string.Empty), element }, null, null, null);
                }

                var stream = new System.IO.MemoryStream(4096);
                document.WriteTo(stream);

                return stream.ToArray();
            }
            finally
            {
                PopContext();
                this.InPDFGeneration = oldmode;
            }
        }

        /// <summary>
        /// Same flow as the overload above, but without sub-form identifiers. HidePdfHeader
        /// suppresses both the header element and the header font settings, while the footer and
        /// page numbers stay.
        /// </summary>
        public byte[] GetViewAsPdf()
        {
            bool oldmode = this.InPDFGeneration;
            this.InPDFGeneration = true;
            try
            {
                this.InPDFGeneration = true;
                PushContext();

                m_model.OnFichePrinting();

                var document = new Forms.Printing.Document();
                document.Margin = 1.0 * document.HorizontalResolution;

                var printingContext = new PrintingContext(document);

                if (!HidePdfHeader)
                {
                    document.HeaderFooterFont = printingContext.NormalFont;
                    document.HeaderFooterFontSize = 8;
                }
                document.ShowPageNumber = true;
                document.Footer = string.Format("{0} - {1}", this.ContextData.DocumentName, GetPatientDescription());

                Forms.Printing.Element header = null;

                if (!HidePdfHeader)
                {
                    if (this.IsFormContext)
                    {
                        header = CreatePdfHeader(printingContext, m_view.GetAncestor<Entities.Form>());
                    }
                    else if (this.IsPageContext)
                    {
                        header = CreatePdfHeader(printingContext, m_view.GetAncestor<Entities.Page>());
                    }
                }

                Forms.Printing.Element element = m_view.GeneratePdf(this, printingContext, m_model);
                element = new Forms.Printing.ScaleTransform((document.PageUnitWidth - (document.Margin * 1.9)) / (double)this.m_view.Width, element);

                if (header == null)
                {
                    document.Content = element;
                }
                else
                {
                    document.Content = new Forms.Printing.Grid(new double[] { 1 }, new Forms.Printing.Element[] { header, printingContext.CreateLabel(string.Empty), element }, null, null, null);
                }

                var stream = new System.IO.MemoryStream(4096);
                document.WriteTo(stream);

                return stream.ToArray();
            }
            finally
            {
                PopContext();
                this.InPDFGeneration = oldmode;
            }
        }

        /// <summary>
        /// Resets the model's field values before printing, optionally including multiple
        /// insertions. The reset is permanent for this context, not undone after the PDF is built.
        /// </summary>
        byte[] IBlankPdfProvider.GetViewAsBlankPdf(bool resetMultipleInsertion)
        {
            this.m_model.ResetFieldValues(resetMultipleInsertion);
            return GetViewAsPdf();
        }

        /// <summary>
        /// Returns the unscaled printing element tree serialized with BinaryFormatter. There is no
        /// header, footer or scaling, and OnFichePrinting is not called on this path.
        /// </summary>
        byte[] ISerializedPrintingElementsProvider.GetViewAsSerializedElements()
        {
            bool oldmode = this.InPDFGeneration;
            this.InPDFGeneration = true;
            try
            {
                this.InPDFGeneration = true;
                PushContext();

                var document = new Forms.Printing.Document();
                var printingContext = new PrintingContext(document);

                using (var stream = new System.IO.MemoryStream())
                {
                    var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    formatter.Serialize(stream, m_view.GeneratePdf(this, printingContext, m_model));
                    return stream.ToArray();
                }
            }
            finally
            {
                PopContext();
                this.InPDFGeneration = oldmode;
            }
        }

        #endregion

        #region Serialize and Deserialize

        /// <summary>
        /// Writes id, readonly, openingmode and model every time, and context and customFields when
        /// present. With the flag set, it also embeds the nomenclature items and practicians, so
        /// Deserialize can rebuild them without calling the host.
        /// </summary>
        private string Serialize(bool enableAllContextSerialization)
        {
            try
            {
                PushContext();

                var node = new ObjectNode();
                node.Add("id", new StringNode(Id.ToString()));
                node.Add("readonly", Readonly ? TrueNode.Instance : FalseNode.Instance);
                node.Add("openingmode", Enum.GetName(typeof(OpeningMode), this.OpeningMode));
                node.Add("model", Model.GetData());

                if (enableAllContextSerialization)
                {
                    var nomenclatures = new ArrayNode();
                    foreach (var kvp in m_nomenclatures)
                    {
                        var nomenclature = new ObjectNode();
                        nomenclature.Add("nomenclatureId", kvp.Key.Id.ToString("N"));

                        var items = new ArrayNode();
                        foreach (var item in kvp.Value)
                        {
                            items.Add(item.GetData());
                        }
                        nomenclature.Add("items", items);
                        nomenclatures.Add(nomenclature);
                    }
                    node.Add("nomenclatures", nomenclatures);

                    var practicians = new ArrayNode();
                    foreach (var practician in m_practicians)
                    {
                        practicians.Add(practician.GetData());
                    }
                    node.Add("practicians", practicians);
                }

                if (ContextData != null)
                {
                    node.Add("context", ContextDataToObjectNode(ContextData));
                }

                if (CustomFields != null && CustomFields.Any())
                {
                    var customFields = new ArrayNode();
                    foreach (var customField in CustomFields)
                    {
                        customFields.Add(customField.GetData());
                    }
                    node.Add("customFields", customFields);
                }

                return node.ToJSON();
            }
            finally
            {
                PopContext();
            }
        }

        public string SerializeAllContext()
        {
            return Serialize(true);
        }

        public string Serialize()
        {
            return Serialize(false);
        }

        /// <summary>
        /// Order matters here. The context is restored first because LoadNomenclatures reads it for
        /// the cache key and the host query. Nomenclatures are loaded before the model data.
        /// Practicians come after the model because LoadPracticians reads ids from both the model
        /// and the loaded items. Validation runs last. Loading nomenclatures twice into one
        /// instance throws on the duplicate dictionary key.
        /// </summary>
        public void Deserialize(string s)
        {
            var node = (ObjectNode)DataNode.FromJSON(s);

            var contextNode = node.GetObject("context");
            if (contextNode != null)
            {
                ContextData = ObjectNodeToContextData(contextNode);
            }

            var nomenclaturesNode = node.GetArray("nomenclatures");
            if (nomenclaturesNode != null)
            {
                var nomenclatures = m_view.RegistrationContext.Nomenclatures;
                foreach (var nomenclatureNode in nomenclaturesNode.OfType<ObjectNode>())
                {
                    var nomenclatureId = nomenclatureNode.GetGuid("nomenclatureId").Value;
                    // First throws InvalidOperationException if a serialized nomenclature id
                    // matches no nomenclature registered for this view.
                    var nomenclature = nomenclatures.First(n => n.Id == nomenclatureId);
                    var items = new List<NomenclatureItemBase>();
                    var itemsNode = nomenclatureNode.GetArray("items");

                    foreach (var itemNode in itemsNode.OfType<ObjectNode>())
                    {
                        var item = m_module.Descriptor.CreateNomenclatureItemFromNode(this, nomenclature, itemNode);
                        items.Add(item);
                        LoadNomenclatureItems(item);
                    }

                    m_nomenclatures.Add(nomenclature, items);
                }
            }
            else
            {
                LoadNomenclatures();
            }

            // The id must be present, because .Value on an empty Nullable throws. A missing
            // readonly flag means false, and an unknown or missing opening mode leaves OpeningMode
            // unchanged.
            Id = node.GetGuid("id").Value;
            Readonly = node.GetBool("readonly").GetValueOrDefault(false);
            OpeningMode om;
            if (Enum.TryParse<OpeningMode>(node.GetString("openingmode"), out om))
            {
                this.OpeningMode = om;
            }
            Model.SetData(node.GetObject("model"));

            // Embedded practicians are rebuilt from the node. Without them, the missing ones are
            // fetched from the host.
            var practiciansNode = node.GetArray("practicians");
            if (practiciansNode != null)
            {
                foreach (var userNode in node.GetArray("practicians").OfType<ObjectNode>())
                {
                    var user = new Contracts.Services.Easily.Intervenant();
                    user.SetData(userNode);
                    m_practicians.Add(user);
                }
            }
            else
            {
                LoadPracticians();
            }

            var customFieldsNode = node.GetArray("customFields");
            if (customFieldsNode != null)
            {
                foreach (var customFieldNode in node.GetArray("customFields").OfType<ObjectNode>())
                {
                    var customField = new Contracts.Services.Easily.CustomField();
                    customField.SetData(customFieldNode);
                    m_customFields.Add(customField);
                }
            }

            Model.Validate(ActionType.Default);
        }

        #endregion

        #region SubFormIds

        public void UpdateSubFormIds(List<SubFormIdentifier> subFormIdentifiers)
        {
            Model.UpdateSubFormIds(subFormIdentifiers);
        }

        public List<SubFormIdentifier> GetSubFormIdentifiers()
        {
            List<SubFormIdentifier> identifiers = new List<SubFormIdentifier>();
            Model.GetSubFormIdentifiers(identifiers);
            return identifiers;
        }

        #endregion

        #region Nomenclatures

        internal void RecupererNomenclatureItems(List<Entities.Nomenclature> nomenclatures, Guid? dossierSpecialiteId, string codeCentreResponsabilite)
        {
            // Nomenclatures sans cache
            List<Entities.Nomenclature> nomenclaturesSansCache = new List<Entities.Nomenclature>();
            // The cache key joins the nomenclature id in default format, the responsibility centre
            // code, and the specialty id in "N" format or nothing. For example, centre "C1" and no
            // specialty give "<id>C1". Cache hits are added at once, and all misses are fetched in
            // one host call whose result arrays follow the order of the misses.
            var index = 0;
            foreach (var nomenclature in nomenclatures)
            {
                var key = nomenclature.Id.ToString() + codeCentreResponsabilite + (dossierSpecialiteId.HasValue ? dossierSpecialiteId.Value.ToString("N") : string.Empty);
                var itemsCache = RecupererDuCache(key, nomenclature);
                if (itemsCache != null)
                {
                    this.m_nomenclatures.Add(nomenclature, itemsCache.ToList());
                    foreach (var item in itemsCache)
                    {
                        LoadNomenclatureItems(item);
                    }
                }
                else
                {
                    nomenclaturesSansCache.Add(nomenclature);
                }

                index++;
            }

            if (nomenclaturesSansCache.Any())
            {
                var host = m_module.Descriptor.Host;
                var nomenclaturesArray = nomenclaturesSansCache.ToArray();

                // The host call reads the specialty and centre from ContextData, which is where
                // LoadNomenclatures takes the parameters from. A null or empty reply leaves those
                // nomenclatures unloaded, and they are not cached.
                NomenclatureItem[][] elementsSansCache = host.GetNomenclatureItems(nomenclaturesArray, this.ContextData?.DossierSpecialiteId, this.ContextData?.ResponsabilityCenterCode);
                if (elementsSansCache != null && elementsSansCache.Any())
                {
                    index = 0;
                    foreach (var nomenclature in nomenclaturesSansCache)
                    {
                        var key = nomenclature.Id.ToString() + codeCentreResponsabilite + (dossierSpecialiteId.HasValue ? dossierSpecialiteId.Value.ToString("N") : string.Empty);
                        // Each reply is cached under the same key built in the first loop, and
                        // then AjouterElements turns the raw items into editor items.
                        AjouterAuCache(key, nomenclature, elementsSansCache[index]);

                        index++;
                    }
                    this.AjouterElements(nomenclaturesSansCache, elementsSansCache);
                }
            }
        }

        /// <summary>
        /// Reads MemoryCache.Default, which is shared by the whole process. A null result means a
        /// cache miss. A cached empty hierarchy yields an empty array, which counts as a hit with
        /// no items and is not fetched again.
        /// </summary>
        internal NomenclatureItemBase[] RecupererDuCache(string key, Entities.Nomenclature nomenclature)
        {
            NomenclatureItemBase[] itemsResult = null;
            var cache = System.Runtime.Caching.MemoryCache.Default;
            var hierarchie = cache.Get(key, null) as List<NomenclatureHierarchie>;
            if (hierarchie != null)
            {
                itemsResult = this.LireHierarchie(nomenclature, hierarchie);
                if (itemsResult == null)
                {
                    itemsResult = new NomenclatureItemBase[0];
                }
            }

            return itemsResult;
        }

        /// <summary>
        /// Creates one editor item per top-level hierarchy node through the descriptor, and returns
        /// null for an empty or null hierarchy.
        /// </summary>
        internal NomenclatureItemBase[] LireHierarchie(Entities.Nomenclature nomenclature, List<NomenclatureHierarchie> hierarchie)
        {
            List<NomenclatureItemBase> childItemsList = null;
            if (hierarchie != null && hierarchie.Any())
            {
                childItemsList = new List<NomenclatureItemBase>();
                foreach (var child in hierarchie)
                {
                    NomenclatureItemBase childBase = this.m_module.Descriptor.CreateNomenclatureItem(this, nomenclature, child);
                    childItemsList.Add(childBase);
                }
            }
            return childItemsList != null ? childItemsList.ToArray() : null;
        }

        /// <summary>
        /// Entries expire one hour after insertion. MemoryCache.Add leaves an existing entry with
        /// the same key in place, so a concurrent load does not replace it.
        /// </summary>
        internal void AjouterAuCache(string key, Entities.Nomenclature nomenclature, NomenclatureItem[] items)
        {
            var cache = System.Runtime.Caching.MemoryCache.Default;
            cache.Add(key, this.ConstruireHierarchie(items), new System.Runtime.Caching.CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now.AddHours(1) });
        }

        /// <summary>
        /// Recursively turns host items into a tree of ids and skips null entries. As a side
        /// effect, it stores a detached copy of every item, children included, in the static
        /// NomenclaturesValeurs dictionary, where a later copy of the same id replaces the earlier
        /// one.
        /// </summary>
        internal List<NomenclatureHierarchie> ConstruireHierarchie(NomenclatureItem[] items)
        {
            List<NomenclatureHierarchie> liste = new List<NomenclatureHierarchie>();
            if (items != null && items.Any())
            {
                foreach (var unElement in items)
                {
                    if (unElement != null)
                    {
                        NomenclatureHierarchie item = new NomenclatureHierarchie();
                        liste.Add(item);
                        item.Id = unElement.Id;
                        item.Items = this.ConstruireHierarchie(unElement.Items);

                        var itemCopy = CopierNomenclatureItem(unElement);
                        m_nomenclaturesValeurs.AddOrUpdate(unElement.Id, itemCopy, (key, oldValue) => itemCopy);
                    }
                }
            }
            return liste;
        }

        /// <summary>
        /// Copies the scalar properties and clones the specialty and centre lists, so later changes
        /// to the host's objects do not reach the stored copy. Children are not copied here because
        /// ConstruireHierarchie handles them. When ContentAsXml is malformed, the parse exception
        /// is swallowed and an empty field map is stored.
        /// </summary>
        internal NomenclatureItem CopierNomenclatureItem(NomenclatureItem item)
        {
            var newItem = new NomenclatureItem();
            newItem.Id = item.Id;
            newItem.NomenclatureId = item.NomenclatureId;
            newItem.Title = item.Title;
            newItem.IsSelectable = item.IsSelectable;
            newItem.DossierSpecialiteId = item.DossierSpecialiteId;
            newItem.Actif = item.Actif;
            newItem.DateCreation = item.DateCreation;
            newItem.IntervenantId = item.IntervenantId;
            newItem.SpecifiqueSite = item.SpecifiqueSite;
            newItem.PereNomenclatureElementId = item.PereNomenclatureElementId;
            newItem.OrdreAffichage = item.OrdreAffichage;
            newItem.IsVisible = item.IsVisible;
            newItem.IsEnabled = item.IsEnabled;
            
            if (!string.IsNullOrEmpty(item.ContentAsXml))
            {
                var dico = new Dictionary<string, XmlElement>();
                try
                {
                    var xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(item.ContentAsXml);
                    var racine = xmlDoc.DocumentElement;

                    for (int i=0; i<racine.ChildNodes.Count; ++i)
                    {
                        var node = racine.ChildNodes[i];
                        if (node is XmlElement)
                        {
                            if (!dico.ContainsKey(node.Name))
                            {
                                dico.Add(node.Name, (XmlElement)node);
                            }
                        }
                    }
                }
                catch { }

                m_nomenclaturesFieldValues.AddOrUpdate(item.Id, dico, (key, oldValue) => dico);
            }

            newItem.DossiersSpecialite = item.DossiersSpecialite != null ? new List<Guid>(item.DossiersSpecialite) : null;

            if (item.CentreResponsabilites != null)
            {
                newItem.CentreResponsabilites = new List<NomenclatureItemCentreResponsabilite>();
                foreach (var nicr in item.CentreResponsabilites)
                {
                    newItem.CentreResponsabilites.Add(new NomenclatureItemCentreResponsabilite { Code = nicr.Code, OrdreAffichage = nicr.OrdreAffichage });
                }
            }
            return newItem;
        }

        /// <summary>
        /// The null-conditional reads let this run without ContextData, passing null for both the
        /// specialty and the centre.
        /// </summary>
        internal void LoadNomenclatures()
        {
            var nomenclatures = m_view.RegistrationContext.Nomenclatures;
            this.RecupererNomenclatureItems(nomenclatures, this.ContextData?.DossierSpecialiteId, this.ContextData?.ResponsabilityCenterCode);
        }

        /// <summary>
        /// elements[i] must correspond to the i-th nomenclature, and a null inner array throws in
        /// foreach. Each created item is indexed together with all its children.
        /// </summary>
        internal void AjouterElements(IEnumerable<Entities.Nomenclature> nomenclatures, NomenclatureItem[][] elements)
        {
            if (elements != null)
            {
                int index = 0;
                foreach (var nomenclature in nomenclatures)
                {
                    var items = new List<NomenclatureItemBase>();
                    foreach (var element in elements[index])
                    {
                        NomenclatureItemBase item = m_module.Descriptor.CreateNomenclatureItem(this, nomenclature, element);
                        items.Add(item);
                        LoadNomenclatureItems(item);
                    }

                    m_nomenclatures.Add(nomenclature, items);
                    index++;
                }
            }
        }

        /// <summary>
        /// Fetches the items the model reports as external by id, and attaches each one to its
        /// already-loaded nomenclature with IsExternal set. An item whose nomenclature is not
        /// loaded is dropped. Only the item itself is indexed, not its children. The model then
        /// refills its external references from the new items.
        /// </summary>
        internal void LoadExternalNomenclatureItems()
        {
            var ids = new HashSet<Guid>();
            m_model.GetExternalNomenclatureItems(ids);
            if (ids.Count > 0)
            {
                var elements = m_module.Descriptor.Host.GetNomenclatureItems(ids.ToArray());
                if (elements != null && elements.Any())
                {
                    foreach (var element in elements)
                    {
                        var nomenclature = m_nomenclatures.Keys.FirstOrDefault(n => n.Id == element.NomenclatureId);
                        if (nomenclature != null)
                        {
                            var item = m_module.Descriptor.CreateNomenclatureItem(this, nomenclature, element);
                            item.IsExternal = true;
                            m_nomenclatures[nomenclature].Add(item);
                            m_nomenclatureItems.Add(item.Id, item);
                        }
                    }

                    m_model.RefillExternalNomenclatureItems();
                }
            }
        }

        /// <summary>
        /// Looks each id up through the descriptor and indexes it. A duplicate id in the dictionary
        /// throws, so this runs only while the dictionary is empty.
        /// </summary>
        internal void LoadTimeLineFields()
        {
            var ids = new HashSet<Guid>();
            m_model.GetTimeLineFields(ids);
            if (ids.Count > 0)
            {

                foreach (var id in ids)
                {
                    var timeLineField = m_module.Descriptor.GetEntity<TimeLineField>(id);
                    m_timeLineFields.Add(timeLineField.Id, timeLineField);
                }
            }
        }

        /// <summary>
        /// Depth-first and recursive, so a child is indexed before its own children. A duplicate id
        /// anywhere in the tree throws ArgumentException.
        /// </summary>
        private void LoadNomenclatureItems(NomenclatureItemBase nomenclatureItem)
        {
            m_nomenclatureItems.Add(nomenclatureItem.Id, nomenclatureItem);
            if (nomenclatureItem.Items != null && nomenclatureItem.Items.Length > 0)
            {
                foreach (var child in nomenclatureItem.Items)
                {
                    LoadNomenclatureItems(child);
                }
            }
        }

        #endregion

        #region Practicians

        /// <summary>
        /// LastNameFirstName gives "DOE, Jane". TitleLastNameFirstName adds Dr, Pr, or Mme or M.
        /// for staff according to sex, and no prefix otherwise, giving for example "Dr DOE, Jane".
        /// Returns null when the practician is not loaded or the format is not handled.
        /// </summary>
        internal string GetPracticianLabel(int practicianId, PracticianLabelFormat format)
        {
            var practician = GetPractician(practicianId);
            if (practician != null)
            {
                switch (format)
                {
                    case PracticianLabelFormat.LastNameFirstName:
                        return string.Format("{0}, {1}", practician.Nom, practician.Prenom);

                    case PracticianLabelFormat.TitleLastNameFirstName:
                        string title = string.Empty;
                        switch (practician.Titre)
                        {
                            case Contracts.Services.Easily.Titre.Docteur:
                                title = "Dr ";
                                break;
                            case Contracts.Services.Easily.Titre.Personnel:
                                switch (practician.Sexe)
                                {
                                    case Contracts.Services.Easily.Sexe.Femme:
                                        title = "Mme ";
                                        break;
                                    case Contracts.Services.Easily.Sexe.Homme:
                                        title = "M. ";
                                        break;
                                }
                                break;
                            case Contracts.Services.Easily.Titre.Professeur:
                                title = "Pr ";
                                break;
                        }
                        return string.Format("{0}{1}, {2}", title, practician.Nom, practician.Prenom);
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing unless the host implements the practician lookup service. The result is
        /// kept only when exactly one practician comes back.
        /// </summary>
        internal void LoadPractician(int practicianId)
        {
            if (!m_practicians.Exists(p => p.Id == practicianId))
            {
                var easily = m_module.Descriptor.Host as Contracts.Services.Easily.IEasilyService;
                if (easily != null)
                {
                    var practicians = easily.GetIntervenants(new int[] { practicianId });
                    if (practicians != null && practicians.Length == 1)
                    {
                        m_practicians.Add(practicians[0]);
                    }
                }
            }
        }

        internal void LoadPracticians(int[] practicianIds)
        {
            // The query is lazy and is evaluated twice, by Any and by ToArray, both before the
            // list changes, so both see the same ids.
            var missingIds = practicianIds.Where(id => !m_practicians.Exists(p => p.Id == id));
            if (missingIds.Any())
            {
                var easily = m_module.Descriptor.Host as Contracts.Services.Easily.IEasilyService;
                if (easily != null)
                {
                    var practicians = easily.GetIntervenants(missingIds.ToArray());
                    if (practicians != null && practicians.Length > 0)
                    {
                        m_practicians.AddRange(practicians);
                    }
                }
            }
        }

        /// <summary>
        /// Gathers practician ids from the model, the current user, the "id" field of
        /// practician-nomenclature items (only when it is a boxed int), and advanced-nomenclature
        /// items. It then fetches only those not already loaded. Missing full names become "Nom,
        /// Prenom", and the login is appended, so DOE, Jane with login jdoe gives "DOE, Jane
        /// (jdoe)".
        /// </summary>
        internal void LoadPracticians()
        {
            var existingPracticians = m_practicians.ToDictionary(p => p.Id);

            var ids = new HashSet<int>();
            m_model.GetPracticianIds(ids);

            if(this.ContextData != null && !ids.Contains(this.ContextData.UserId))
            {
                ids.Add(this.ContextData.UserId);
            }

            foreach (var kvp in m_nomenclatures.Where(n => n.Key.Type == NomenclatureType.Practician))
            {
                foreach (var item in m_nomenclatureItems.Where(i => i.Value.Nomenclature == kvp.Key))
                {
                    var v = item.Value.GetFieldValue("id");
                    if (v != null && v is int && !ids.Contains((int)v))
                    {
                        ids.Add((int)v);
                    }
                }
            }

            foreach (var kvp in m_nomenclatures.Where(n => n.Key.Type == NomenclatureType.Advanced))
            {
                foreach (var item in m_nomenclatureItems.Where(i => i.Value.Nomenclature == kvp.Key))
                {
                    item.Value.GetPracticianIds(ids);
                }
            }

            var missingIds = ids.Where(id => !existingPracticians.Keys.Contains(id));
            if (missingIds.Any())
            {
                var easily = m_module.Descriptor.Host as Contracts.Services.Easily.IEasilyService;
                if (easily != null)
                {
                    var practicians = easily.GetIntervenants(missingIds.ToArray());
                    if (practicians != null && practicians.Length > 0)
                    {
                        foreach (var practician in practicians)
                        {
                            if (string.IsNullOrEmpty(practician.NomComplet)) practician.NomComplet = practician.Nom + (practician.Prenom == null ? string.Empty : ", " + practician.Prenom);
                            practician.NomComplet += " (" + practician.Login + ")";
                        }

                        m_practicians.AddRange(practicians);
                    }
                }
            }
        }

        #endregion

        #region Child Fiches

        /// <summary>
        /// Only runs in a form context. The host returns arrays parallel to the requested id
        /// arrays, and null entries are skipped. For example, a reply of [null, 57] for
        /// declarations [A, B] maps only B to fiche 57. ContextData must be set, because the fiche
        /// id is read from it.
        /// </summary>
        internal void LoadExistingChildFiches()
        {
            if (this.IsFormContext)
            {
                var byviews = m_view.RegistrationContext.ChildFichesByView;
                var byparam = m_view.RegistrationContext.ChildFichesByParameter;
             
                // By view
                var identifiers = m_module.Descriptor.Host.GetExistingFormItemsByView(this.ContextData.FicheId, this.m_view.RegistrationContext.ChildFichesByView.Select(v => v.Id).ToArray());
                if (identifiers != null)
                {
                    for (int i = 0; i < identifiers.Length; i++)
                    {
                        int? id = identifiers[i];
                        if (id != null)
                        {
                            m_existingChildFichesByView.Add(m_view.RegistrationContext.ChildFichesByView[i].Id, id.Value);
                        }
                    }
                }

                // By parameter
                var fiche = m_module.Descriptor.Host.GetExistingFormItemsByParameters(this.ContextData.FicheId, this.m_view.RegistrationContext.ChildFichesByParameter.Select(v => v.Id).ToArray());
                if (fiche != null)
                {
                    for (int i = 0; i < fiche.Length; i++)
                    {
                        int? id = fiche[i];
                        if (id != null)
                        {
                            m_existingChildFichesByParameter.Add(m_view.RegistrationContext.ChildFichesByParameter[i].Id, id.Value);
                        }
                    }
                }
            }
        }

        public Dictionary<Guid, int> ExistingChildFichesByView
        {
            get { return m_existingChildFichesByView; }
        }

        public Dictionary<Guid, int> ExistingChildFichesByParameter
        {
            get { return m_existingChildFichesByParameter; }
        }


        #endregion

        #region IEditionContextV3 Members

        /// <summary>
        /// Searches the flat index, so nested and external items are found. Returns null for an
        /// unknown id.
        /// </summary>
        public Nomenclature.NomenclatureItemBase GetNomenclatureItem(Guid itemId)
        {
            NomenclatureItemBase item;
            if (m_nomenclatureItems.TryGetValue(itemId, out item))
            {
                return item;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Loads on the first call while the dictionary is empty. If the model has no timeline
        /// fields, the scan repeats on every call because the dictionary stays empty.
        /// </summary>
        public TimeLineField GetTimeLineField(Guid id)
        {
            if (m_timeLineFields == null || !m_timeLineFields.Any())
            {
                LoadTimeLineFields();
            }

            TimeLineField field;
            if (m_timeLineFields.TryGetValue(id, out field))
            {
                return field;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the live list for a loaded nomenclature. For an unknown one it returns a new
        /// empty array, which as an IList cannot be added to.
        /// </summary>
        public IList<NomenclatureItemBase> GetNomenclatureItems(Entities.Nomenclature nomenclature)
        {
            List<NomenclatureItemBase> items;
            if (m_nomenclatures.TryGetValue(nomenclature, out items))
            {
                return items;
            }
            else
            {
                return new NomenclatureItemBase[0];
            }
        }

        /// <summary>
        /// True only while a PDF or serialized printing tree is being built, and set back to its
        /// previous value afterwards.
        /// </summary>
        public bool InPDFGeneration { get; private set; }

        /// <summary>
        /// Read only by the parameterless GetViewAsPdf, and so also by the blank PDF path.
        /// </summary>
        public bool HidePdfHeader { get; set; }

        #endregion

        #region IModuleHost Members

        public string GetResourceUrl(Contracts.IResource resource)
        {
            return m_module.Descriptor.Host.GetResourceUrl(resource);
        }

        /// <summary>
        /// Searches only practicians already loaded into this context and returns null otherwise.
        /// It does not call the host.
        /// </summary>
        public Contracts.Services.Easily.Intervenant GetPractician(int practicianId)
        {
            return m_practicians.FirstOrDefault(p => p.Id == practicianId);
        }
        #endregion

        #region IEditionContext Members

        /// <summary>
        /// This hook and the ones below forward to the model editor inside a pushed context, so the
        /// model's code can reach this context through Current.
        /// </summary>
        public void OnCreate(ObjectNode parameters)
        {
            try
            {
                PushContext();

                m_model.OnCreate(parameters);
            }
            finally
            {
                PopContext();
            }
        }

        public void OnEdit(ObjectNode parameters)
        {
            try
            {
                PushContext();

                m_model.OnEdit(parameters);
            }
            finally
            {
                PopContext();
            }
        }

        public void OnFicheSaved()
        {
            try
            {
                PushContext();

                m_model.OnFicheSaved();
            }
            finally
            {
                PopContext();
            }
        }

        public void OnNomenclatureElementSaved()
        {
            try
            {
                PushContext();

                m_model.OnNomenclatureElementSaved();
            }
            finally
            {
                PopContext();
            }
        }

        public void OnFicheValidated()
        {
            try
            {
                PushContext();

                m_model.OnFicheValidated();
            }
            finally
            {
                PopContext();
            }
        }

        public void OnDemand(ObjectNode parameters)
        {
            try
            {
                PushContext();

                m_model.OnDemand(parameters);
            }
            finally
            {
                PopContext();
            }
        }

        /// <summary>
        /// Walks a dotted path from the root model. A multiple-insert field must be followed by a
        /// numeric row index, a single-insert field descends into its item, and any other field
        /// leaves the current model unchanged. For example, "Lines.2.Recalc" calls Recalc on row 2
        /// of Lines. A non-numeric index or an out-of-range row throws.
        /// </summary>
        public void CallFunction(IExecutionContext context, string name, ObjectNode parameters)
        {
            try
            {
                PushContext();

                ModelEditorBase model = m_model;
                var parts = name.Split('.');
                if (parts.Length > 0)
                {
                    for (int i = 0; i < parts.Length - 1; i++)
                    {
                        var field = model.GetField(parts[i]);
                        if (field is MultipleInsertModelFieldEditor)
                        {
                            i++;
                            var index = int.Parse(parts[i]);
                            model = ((MultipleInsertModelFieldEditor)field).InternalItems.ElementAt(index);
                        }
                        else if (field is SingleInsertModelFieldEditor)
                        {
                            model = ((SingleInsertModelFieldEditor)field).InternalItem;
                        }
                    }
                }
                var functionName = parts[parts.Length - 1];
                model.CallRemoteFunction(context, functionName, parameters);
            }
            finally
            {
                PopContext();
            }
        }

        /// <summary>
        /// Hands this context to the model editor.
        /// </summary>
        internal void Init()
        {
            m_model.Init(this);
        }

        #endregion

        #region IFormContextService Members

        /// <summary>
        /// Evaluates the descriptor's ContextDate against the model. A missing expression, a null
        /// value, or any exception during evaluation or conversion returns null, so callers never
        /// see an error. The getters below follow the same pattern with their own expression and
        /// conversion.
        /// </summary>
        Nullable<DateTime> IFormService.GetFormContextDate()
        {
            try
            {
                PushContext();

                if (m_model.Descriptor.ContextDate != null)
                {
                    var value = m_model.Descriptor.ContextDate.Evaluate(this, m_model);
                    if (value != null)
                    {
                        return Convert.ToDateTime(value);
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
            catch
            {
                return null;
            }
            finally
            {
                PopContext();
            }
        }

        Nullable<DateTime> IFormService.GetFormContextEndDate()
        {
            try
            {
                PushContext();

                if (m_model.Descriptor.ContextEndDate != null)
                {
                    var value = m_model.Descriptor.ContextEndDate.Evaluate(this, m_model);
                    if (value != null)
                    {
                        return Convert.ToDateTime(value);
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
            catch
            {
                return null;
            }
            finally
            {
                PopContext();
            }
        }

        /// <summary>
        /// Convert.ToInt32 rounds fractional values to the nearest even integer, so 42.6 gives 43
        /// and 42.5 gives 42. A string such as "42" is parsed.
        /// </summary>
        int? IFormService.GetFormContextPractician()
        {
            try
            {
                PushContext();

                if (m_model.Descriptor.ContextPractician != null)
                {
                    var value = m_model.Descriptor.ContextPractician.Evaluate(this, m_model);
                    if (value != null)
                    {
                        return Convert.ToInt32(value);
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
            catch
            {
                return null;
            }
            finally
            {
                PopContext();
            }
        }

        string IVenueProviderService.GetFormContextVenue()
        {
            try
            {
                PushContext();

                if (m_model.Descriptor.ContextVenue != null)
                {
                    var value = m_model.Descriptor.ContextVenue.Evaluate(this, m_model);
                    if (value != null)
                    {
                        return Convert.ToString(value);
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
            catch
            {
                return null;
            }
            finally
            {
                PopContext();
            }
        }

        string IResponsabilityCenterProviderService.GetFormContextResponsabilityCenter()
        {
            try
            {
                PushContext();

                if (m_model.Descriptor.ContextResponsabilityCenter != null)
                {
                    var value = m_model.Descriptor.ContextResponsabilityCenter.Evaluate(this, m_model);
                    if (value != null)
                    {
                        return Convert.ToString(value);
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
            catch
            {
                return null;
            }
            finally
            {
                PopContext();
            }
        }

        string IFormService.GetFormContextExternPractician()
        {
            try
            {
                PushContext();

                if (m_model.Descriptor.ContextExternPractician != null)
                {
                    var value = m_model.Descriptor.ContextExternPractician.Evaluate(this, m_model);
                    if (value != null)
                    {
                        return Convert.ToString(value);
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
            catch
            {
                return null;
            }
            finally
            {
                PopContext();
            }
        }

        string IFormContextFormattedTextDataProvider.GetFormContextFormattedTextData()
        {
            try
            {
                PushContext();

                if (m_model.Descriptor.ContextFormattedTextData != null)
                {
                    var value = m_model.Descriptor.ContextFormattedTextData.Evaluate(this, m_model);
                    if (value != null)
                    {
                        return Convert.ToString(value);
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
            catch
            {
                return null;
            }
            finally
            {
                PopContext();
            }
        }

        string IFormService.GetFormContextSummary()
        {
            try
            {
                PushContext();

                if (m_model.Descriptor.ContextSummary != null)
                {
                    var value = m_model.Descriptor.ContextSummary.Evaluate(this, m_model);
                    if (value != null)
                    {
                        return Convert.ToString(value);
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
            catch
            {
                return null;
            }
            finally
            {
                PopContext();
            }
        }

        /// <summary>
        /// The model adds its patient context values into the list, and the list is returned as a
        /// new array.
        /// </summary>
        PatientContextValue[] IFormService.GetPatientContextValues()
        {
            try
            {
                PushContext();

                List<PatientContextValue> values = new List<PatientContextValue>();
                m_model.GetPatientContextValues(this, values);
                return values.ToArray();
            }
            finally
            {
                PopContext();
            }
        }

        /// <summary>
        /// This property and the next method are retired from IFormService and always throw
        /// NotSupportedException. The replacement is IPatientActivityService.
        /// </summary>
        bool IFormService.CanContainsPatientActivity
        {
            get
            {
                throw new NotSupportedException("Propriété obsolète. Utiliser IPatientActivityService.");
            }
        }

        PatientActivity[] IFormService.GetPatientActivities()
        {
            throw new NotSupportedException("Méthode obsolète. Utiliser IPatientActivityService.");
        }

        /// <summary>
        /// The action type is passed to the model so it can decide which activities to report.
        /// </summary>
        PatientActivity[] IPatientActivityService.GetPatientActivities(ActionType actionType)
        {
            try
            {
                PushContext();

                List<PatientActivity> activities = new List<PatientActivity>();
                m_model.GetPatientActivities(this, actionType, activities);
                return activities.ToArray();
            }
            finally
            {
                PopContext();
            }
        }

        bool IPatientActivityService.CanContainsPatientActivity
        {
            get
            {
                try
                {
                    PushContext();

                    return m_model.CanContainsPatientActivity;
                }
                finally
                {
                    PopContext();
                }
            }
        }

        bool IPatientAntecedentService.CanContainsPatientAntecedent
        {
            get
            {
                try
                {
                    PushContext();

                    return m_model.CanContainsPatientAntecedent;
                }
                finally
                {
                    PopContext();
                }
            }
        }

        /// <summary>
        /// Returns the live list, so callers see later loads and can change the context's
        /// practicians.
        /// </summary>
        public List<Contracts.Services.Easily.Intervenant> GetPracticians()
        {
            return m_practicians;
        }
        #endregion

        #region IFormContextPatientAntecedentsService Membres

        Contracts.Services.Easily.Antecedent[] IPatientAntecedentService.GetPatientAntecedents()
        {
            try
            {
                PushContext();

                List<Contracts.Services.Easily.Antecedent> antecedents = new List<Contracts.Services.Easily.Antecedent>();
                m_model.GetPatientAntecedents(this, antecedents);
                return antecedents.ToArray();
            }
            finally
            {
                PopContext();
            }
        }

        #endregion

        #region IServiceProvider Members

        /// <summary>
        /// IFormService, or a type that carries an interface with that name, comes back as this
        /// instance only in a form context. INomenclatureService comes back as this instance only
        /// in a nomenclature context. ISerializedPrintingElementsProvider and INomclatureServiceV2
        /// always return this instance. Everything else, including those two context-bound requests
        /// made in the wrong context, goes to the host, giving null when the host lacks the
        /// interface.
        /// </summary>
        public T GetService<T>() where T : class, Contracts.Services.IService
        {
            try
            {
                PushContext();

                if ((typeof(T) == typeof(IFormService) || typeof(T).GetInterface("IFormService") != null) && IsFormContext)
                {
                    return this as T;
                }
                else if (typeof(T) == typeof(INomenclatureService) && IsNomenclatureContext)
                {
                    return this as T;
                }
                else if (typeof(T) == typeof(ISerializedPrintingElementsProvider))
                {
                    return this as T;
                }
                else if( typeof(T) == typeof(INomclatureServiceV2) )
                {
                    return this as T;
                }

                return m_module.Descriptor.Host as T;
            }
            finally
            {
                PopContext();
            }
        }

        #endregion

        #region INomenclatureService Members

        /// <summary>
        /// Evaluates the nomenclature's ItemsTitle expression. Outside a nomenclature context, with
        /// no expression, with a null value, or after any exception, the result is null.
        /// </summary>
        public string GetNomenclatureItemTitle()
        {
            try
            {
                PushContext();

                if (this.IsNomenclatureContext)
                {
                    var expression = ((Entities.Nomenclature)m_view.Parent).ItemsTitle;
                    if (expression != null)
                    {
                        var value = expression.Evaluate(this, m_model);
                        if (value != null)
                        {
                            return Convert.ToString(value);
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
                else
                {
                    return null;
                }
            }
            catch
            {
                return null;
            }
            finally
            {
                PopContext();
            }
        }

        #endregion

        #region IEditionContextV3 Members

        /// <summary>
        /// Does nothing without ContextData. The value is serialized under NomenclatureElementId.
        /// </summary>
        public void SetNomenclatureElementId(Guid nomenclatureElementId)
        {
            if (this.ContextData != null)
            {
                this.ContextData.NomenclatureElementId = nomenclatureElementId;
            }
        }

        #endregion
    }
}
