/*
 * Links a model descriptor to the field editors that subclasses supply through Fields and
 * GetField, and sends most operations out to every field in turn. Init must run before Validate,
 * because it builds the dependency-ordered field list that Validate walks. Data enters and leaves
 * either as an ObjectNode tree (SetData/GetData) or as XML (ToXml/FromXml); non-persistent fields
 * are flagged in the tree and left out of the XML. Formulas in the descriptor are evaluated
 * against the EditionContext and this editor to produce rule messages, patient context values,
 * antecedents, activities and bookmark values, and then each field adds its own.
 */
namespace Forms.Module.Common.Model
{
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using Forms.Module.Common.Entities;
	using System.Linq;
	using Forms.Module.Contracts;
	using Forms.Module.Common.API;
	using System.Globalization;
	using Forms.Module.Contracts.Services.Easily;
	using System.Text;
/// <summary>
/// Subclasses provide the field editors and remote calls; the base class drives initialisation,
/// validation, serialisation and the collection of patient data over them.
/// </summary>
public abstract class ModelEditorBase
{
	/// <summary>
	/// The model definition. It supplies the field order, validation rules, context date and
	/// practician expressions, patient context values, antecedents, activities and bookmarks.
	/// </summary>
	private readonly Model m_descriptor;
	private readonly EditionContext m_context;
	private readonly ModuleAPI m_moduleAPI;
	/// <summary>
	/// Init keys this sequence by descriptor with ToDictionary, so two editors that share one
	/// ModelField descriptor make Init throw ArgumentException.
	/// </summary>
	public abstract IEnumerable<ModelFieldEditorBase>Fields
	{
		get;
	}
	/// <summary>
	/// Callers here treat a null result as "no such field" and skip the entry, so unknown names in
	/// data, XML or rule references are ignored.
	/// </summary>
	public abstract ModelFieldEditorBase GetField(string name);
	public abstract void CallRemoteFunction(IExecutionContext context, string name, ObjectNode parameters);
	public virtual void OnCreate(DataNode parameters)
	{
	}
	public virtual void OnEdit()
	{
	}
	/// <summary>
	/// Forwards to the parameterless overload, so a subclass that overrides only OnEdit() still
	/// runs when parameters are passed.
	/// </summary>
	public virtual void OnEdit(DataNode parameters)
	{
		this.OnEdit();
	}
	public virtual void OnFicheSaved()
	{
	}
	public virtual void OnNomenclatureElementSaved()
	{
	}
	public virtual void OnFicheValidated()
	{
	}
	public virtual void OnFichePrinting()
	{
	}
	/// <summary>
	/// Validate calls this as its last step, after field checks and model rules, so an override
	/// already sees their errors and warnings.
	/// </summary>
	protected virtual void OnValidate(ActionType actionType)
	{
	}
	public virtual void OnDemand(DataNode paramaters)
	{
	}
	public Guid? UniqueId { get; set; }
	/// <summary>
	/// Filled only by Init. Until Init runs it is empty, and Validate then checks no field on its
	/// own, although model rules are still evaluated.
	/// </summary>
	private readonly List<ModelFieldEditorBase> m_fieldsSortedByDependency = new List<ModelFieldEditorBase>();
	public ModelEditorBase(EditionContext context, Model descriptor)
	{
		this.m_context = context;
		this.m_descriptor = descriptor;
		// The ModuleAPI is bound to this editor. UniqueId starts as a fresh Guid and is replaced
		// whenever SetData reads "$uniqueId".
		this.m_moduleAPI = new ModuleAPI(context, this);
		this.UniqueId = new Guid?(Guid.NewGuid());
	}
	public ModuleAPI ModuleAPI
	{
		get{
			return this.m_moduleAPI;
		}
	}
	internal void Init(EditionContext context)
	{
		var fields = this.Fields.ToDictionary((ModelFieldEditorBase f) => f.Descriptor);
		// Every descriptor in the dependency list must have an editor; a missing one throws with
		// the field name and the model name.
		foreach(ModelField descriptor in this.Descriptor.FieldsSortedByDependency)
		{
			if(fields.ContainsKey(descriptor))
				m_fieldsSortedByDependency.Add( fields[descriptor]);
			else
				throw new Exception(descriptor.Name + " - Model : " + this.Descriptor.Name);
		}
		// Fields are initialised in the descriptor's FieldsSortedByDependency order, not in the
		// order of Fields.
		foreach(ModelFieldEditorBase field in m_fieldsSortedByDependency)
		{
			field.Init(context);
		}
	}
	internal void ResetFieldValues(bool resetMultipleInsertion)
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.ResetFieldValues(resetMultipleInsertion);
		}
	}
	public EditionContext EditionContext
	{
		get{
			return this.m_context;
		}
	}
	public Model Descriptor
	{
		get{
			return this.m_descriptor;
		}
	}
	/// <summary>
	/// Each field appends to the caller's list; no duplicates are removed here.
	/// </summary>
	internal void GetUsedNomenclatureItems(List<Guid> nomenclatureItemIds)
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.GetUsedNomenclatureItems(nomenclatureItemIds);
		}
	}
	/// <summary>
	/// Returns true only when ContextDate is a ModelFieldExpression whose field, looked up by
	/// FilteredName, is a DateModelFieldEditor. In every other case nothing is written and the
	/// method returns false.
	/// </summary>
	internal bool TrySetDateFonctionnelle(DateTime date)
	{
		if(this.m_descriptor.ContextDate != null)
		{
			ModelFieldExpression mfe = this.m_descriptor.ContextDate as ModelFieldExpression;
			if(mfe != null)
			{
				var field = this.GetField(mfe.Field.FilteredName);
				if(field != null)
				{
					if(field is DateModelFieldEditor)
					{
						DateModelFieldEditor editor = (DateModelFieldEditor)field;
						editor.Value = date;
						return true;
					}
				}
			}
		}
		return false;
	}
	/// <summary>
	/// Works like TrySetDateFonctionnelle, but uses ContextPractician and needs a field that
	/// implements IIntegerModelFieldEditor.
	/// </summary>
	internal bool TrySetIntervenantFonctionnel(int intervenantId)
	{
		if(this.m_descriptor.ContextPractician != null)
		{
			ModelFieldExpression mfe = this.m_descriptor.ContextPractician as ModelFieldExpression;
			if(mfe != null)
			{
				var field = this.GetField(mfe.Field.FilteredName);
				if(field != null)
				{
					if(field is IIntegerModelFieldEditor)
					{
						IIntegerModelFieldEditor editor = (IIntegerModelFieldEditor)field;
						editor.Value = intervenantId;
						return true;
					}
				}
			}
		}
		return false;
	}
	internal void Validate(ActionType actionType)
	{
		// Field-level checks come first, in dependency order; model-wide rules then add their
		// messages on top.
		foreach(ModelFieldEditorBase field in this.m_fieldsSortedByDependency)
		{
			field.Validate();
		}
		foreach(ValidationRule rule in this.m_descriptor.ValidationRules)
		{
			bool evaluate;
			try
			{
				// Convert.ToBoolean turns a null result into false. A formula that throws, or a
				// result that cannot be converted, also counts as a failed rule, because the catch
				// sets false.
				evaluate = Convert.ToBoolean(rule.Formula.Evaluate(this.m_context, this));
			}
			catch
			{
				evaluate = false;
			}
			if(!evaluate)
			{
				// A failed rule puts its message on every referenced field that GetField finds.
				// The message id is the rule Guid in "N" format (32 hex digits, no hyphens), and
				// its text is the French error message.
				foreach(ModelFieldReference reference in rule.Fields)
				{
					ModelFieldEditorBase field = this.GetField(reference.ModelField.Name);
					if(field != null)
					{
						ValidationMessage message = new ValidationMessage(rule.Id.ToString("N"), rule.ErrorMessage.French);
						// The action decides which rule modes apply. Save reports only Save rules
						// as errors and NonBlockingSave rules as warnings; Validate does the same
						// for Validate and NonBlockingValidate. Default reports nothing.
						switch(actionType)
						{
						case ActionType.Default:
							break;
						case ActionType.Save:
							switch(rule.ValidationMode)
							{
							case ValidationRuleMode.Save:
								field.Errors.Add(message);
								break;
							case ValidationRuleMode.NonBlockingSave:
								field.Warnings.Add(message);
								break;
							}
							break;
						case ActionType.Validate:
							switch(rule.ValidationMode)
							{
							case ValidationRuleMode.Validate:
								field.Errors.Add(message);
								break;
							case ValidationRuleMode.NonBlockingValidate:
								field.Warnings.Add(message);
								break;
							}
							break;
						}
					}
				}
			}
		}
		this.OnValidate(actionType);
	}
	/// <summary>
	/// Replaces UniqueId from "$uniqueId", then gives each entry whose name matches a field and
	/// whose value is an ObjectNode to that field. Marker entries such as "$type" match no field
	/// and are skipped.
	/// </summary>
	public void SetData(ObjectNode modelData)
	{
		this.UniqueId = modelData.GetGuid("$uniqueId");
		foreach(IPair pair in modelData)
		{
			ModelFieldEditorBase field = this.GetField(pair.Name);
			if(field != null && pair.Value is ObjectNode)
			{
				field.SetData((ObjectNode)pair.Value);
			}
		}
	}
	/// <summary>
	/// Same field matching as SetData, but UniqueId is left unchanged, so the data can be loaded
	/// without taking on the source's identity.
	/// </summary>
	public void TrySetData(ObjectNode modelData)
	{
		foreach(IPair pair in modelData)
		{
			ModelFieldEditorBase field = this.GetField(pair.Name);
			if(field != null && pair.Value is ObjectNode)
			{
				field.SetData((ObjectNode)pair.Value);
			}
		}
	}
	/// <summary>
	/// Builds the tree that SetData reads. For model "M" with a non-persistent field "f", the
	/// result holds "$type":"M", "$uniqueId", "$typeId" (the model Guid in "N" form), "f":{...} and
	/// "$f_ignore":true.
	/// </summary>
	public ObjectNode GetData()
	{
		ObjectNode objectNode = new ObjectNode();
		objectNode.Add("$type", new StringNode(this.m_descriptor.Name));
		// When UniqueId is null, each call writes a new Guid that is not stored back, so two calls
		// can give different ids.
		objectNode.Add("$uniqueId", this.UniqueId.HasValue ? this.UniqueId.Value : Guid.NewGuid());
		objectNode.Add("$typeId", new StringNode(this.m_descriptor.Id.ToString("N")));
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			objectNode.Add(field.Name, field.GetData());
			if(!field.Descriptor.Persistent)
				objectNode.Add("$" + field.Name + "_ignore", true);
		}
		return objectNode;
	}
	/// <summary>
	/// Writes one element named after the model, with a model_id attribute, and inside it only the
	/// persistent fields; ignorePracticians is passed on to each field.
	/// </summary>
	public void ToXml(XmlWriter writer, bool ignorePracticians)
	{
		writer.WriteStartElement(this.m_descriptor.Name);
		writer.WriteAttributeString("model_id", Convention.FormatGuid(this.m_descriptor.Id));
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			if(field.Descriptor.Persistent)
				field.ToXml(writer, ignorePracticians);
		}
		writer.WriteEndElement();
	}
	public void FromXml(XmlElement element)
	{
		// The model_id attribute must match this descriptor when it is present; when it is absent,
		// the element name must equal the model name. Either mismatch throws.
		if((element.HasAttribute("model_id") && (element.Attributes["model_id"].Value != Convention.FormatGuid(this.m_descriptor.Id))) || 
			(!element.HasAttribute("model_id") && (element.Name != this.m_descriptor.Name)))
		{
			throw new Exception("Invalid model");
		}
		// Child elements are matched to fields by element name; unknown names and non-persistent
		// fields are skipped.
		foreach(XmlElement child in element.ChildNodes.OfType<XmlElement>())
		{
			ModelFieldEditorBase field = this.GetField(child.Name);
			if(field != null)
			{
				if(field.Descriptor.Persistent)
					field.FromXml(child);
			}
		}
	}
	public MultipleInsertModelFieldEditor InsertParentModelField { get; set; }
	/// <summary>
	/// Sealed so that no subclass can change it; it returns the default type name from object.
	/// </summary>
	public sealed override string ToString()
	{
		return base.ToString();
	}
	internal void GetPatientContextValues(EditionContext context, List<Contracts.PatientContextValue> values)
	{
		// Each entry is evaluated on its own. Any exception inside the try drops only that entry,
		// with no log, and the loop goes on.
		foreach(Entities.PatientContextValue contextValue in this.m_descriptor.PatientContextValues)
		{
			try
			{
				// The entity enum value is mapped to the contract enum by member name; a name that
				// does not exist in the contract enum throws and drops the entry.
				Contracts.PatientContextValueType contextType = (Contracts.PatientContextValueType)Enum.Parse(typeof(Contracts.PatientContextValueType), Enum.GetName(typeof(Entities.PatientContextValueType), contextValue.Type));
				bool eval = true;
				// A missing Condition means the value is always included.
				if(contextValue.Condition != null)
				{
					eval = Convert.ToBoolean(contextValue.Condition.Evaluate(context, this));
				}
				if(eval)
				{
					object value = contextValue.Value.Evaluate(context, this);
					DateTime? date = null;
					if(contextValue.Date != null)
					{
						// A Date formula that returns null or a non-DateTime value fails the cast,
						// and the entry is dropped.
						date = (DateTime)contextValue.Date.Evaluate(context, this);
					}
					// When a CustomType formula exists, the type is forced to Custom and the
					// evaluated text is set through reflection on a CustomType property. If the
					// contract class has no such property, nothing is added for this entry.
					if(contextValue.CustomType != null)
					{
						var customTypeProperty = typeof(Contracts.PatientContextValue).GetProperty("CustomType");
						if(customTypeProperty != null)
						{
							string customType = Convert.ToString(contextValue.CustomType.Evaluate(context, this));

							Contracts.PatientContextValue entity = new Contracts.PatientContextValue(Contracts.PatientContextValueType.Custom, value, date);
							customTypeProperty.SetValue(entity, customType);
							values.Add(entity);
						}
					}
					else
						values.Add(new Contracts.PatientContextValue(contextType, value, date));
				}
			}
			catch
			{
			}
		}
		// Field-level values are appended after the model-level ones, whatever happened to those.
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.GetPatientContextValues(context, values);
		}
	}
	/// <summary>
	/// Stops at the first field with an error. Model rule failures count here because Validate
	/// records them on fields.
	/// </summary>
	public bool HasError
	{
		get{
			foreach(ModelFieldEditorBase field in this.Fields)
			{
				if(field.HasError)
				{
					return true;
				}
			}
			return false;
		}
	}
	/// <summary>
	/// Lazy: the fields are read only while the caller enumerates, so the result reflects their
	/// state at that moment.
	/// </summary>
	internal IEnumerable<string> GetWarnings()
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			foreach(string warning in field.GetWarnings())
			{
				yield return warning;
			}
		}
	}
	internal IEnumerable<string> GetErrors()
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			foreach(string error in field.GetErrors())
			{
				yield return error;
			}
		}
	}
	public bool HasWarning
	{
		get{
			foreach(ModelFieldEditorBase field in this.Fields)
			{
				if(field.HasWarning)
				{
					return true;
				}
			}
			return false;
		}
	}
	internal void ClearErrors()
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.ClearErrors();
		}
	}
	internal void GetPracticianIds(HashSet<int> ids)
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.GetPracticianIds(ids);
		}
	}
	internal void GetExternalNomenclatureItems(HashSet<Guid> ids)
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.GetExternalNomenclatureItems(ids);
		}
	}
	internal void GetTimeLineFields(HashSet<Guid> ids)
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.GetTimeLineFields(ids);
		}
	}
	internal void RefillExternalNomenclatureItems()
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.RefillExternalNomenclatureItems();
		}
	}
	internal void GetFileIdentifiers(HashSet<Guid> ids)
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.GetFileIdentifiers(ids);
		}
	}
	internal bool CanContainsFile
	{
		get{
			foreach(ModelFieldEditorBase field in this.Fields)
			{
				if(field.CanContainsFile)
				{
					return true;
				}
			}
			return false;
		}
	}
	/// <summary>
	/// True when the descriptor defines antecedents of its own; otherwise true if any field can
	/// hold one.
	/// </summary>
	internal bool CanContainsPatientAntecedent
	{
		get{
			if(this.m_descriptor.PatientAntecedents.Length != 0)
				return true;
			else
			{
				foreach(ModelFieldEditorBase field in this.Fields)
				{
					if(field.CanContainsPatientAntecedent)
					{
						return true;
					}
				}
				return false;
			}
		}
	}
	internal void UpdateSubFormIds(List<SubFormIdentifier> identifiers)
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.UpdateSubFormIds(identifiers);
		}
	}
	public void GetSubFormIdentifiers(List<SubFormIdentifier> identifiers)
	{
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.GetSubFormIdentifiers(identifiers);
		}
	}
	/// <summary>
	/// Unlike context values and activities, a failed antecedent is logged through the module
	/// logger before the loop moves on.
	/// </summary>
	internal void GetPatientAntecedents(EditionContext context, List<Antecedent> values)
	{
		foreach(PatientAntecedent patientAntecedent in this.m_descriptor.PatientAntecedents)
		{
			try
			{
				bool eval = Convert.ToBoolean(patientAntecedent.Condition.Evaluate(context, this));
				if(eval)
				{
					// Accept sends the call to the Get overload of AntecedentVisitor that matches
					// the concrete antecedent kind.
					Antecedent antecedent = patientAntecedent.Accept<Antecedent>(new AntecedentVisitor(this, this.m_context));
					values.Add(antecedent);
				}
			}
			catch(Exception ex)
			{
				this.ModuleAPI.LoggerService.Error(new Contracts.Services.Logger.LogOptions() { Exception = ex, Message = "Erreur lors de la récupération d'un antécédent" });
			}
		}
		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.GetPatientAntecedents(context, values);
		}
	}
	internal bool CanContainsPatientActivity
	{
		get{
			if(this.m_descriptor.PatientActivities.Length != 0)
				return true;
			else
			{
				foreach(ModelFieldEditorBase field in this.Fields)
				{
					if(field.CanContainsPatientActivity)
					{
						return true;
					}
				}
				return false;
			}
		}
	}
	/// <summary>
	/// actionType is only passed on to the fields. Each model-level activity takes its action type
	/// from its own SaveAction setting.
	/// </summary>
	internal void GetPatientActivities(EditionContext context, ActionType actionType, List<Contracts.PatientActivity> values)
	{
		foreach(Entities.PatientActivity patientActivity in this.m_descriptor.PatientActivities)
		{
			try
			{
                // Any save action other than OnSave is treated as Validate.
                Contracts.ActionType selectType = patientActivity.SaveAction == Entities.PatientActivitySaveAction.OnSave ? Contracts.ActionType.Save : Contracts.ActionType.Validate;
                string documentId = null;
                // ExtraProperties is evaluated before Condition, so if it throws, the activity is
                // dropped even when the condition would be false.
                if (patientActivity.ExtraProperties != null)
                {
                    documentId = (string)patientActivity.ExtraProperties.Evaluate(context, this);
                }
                bool eval = Convert.ToBoolean(patientActivity.Condition.Evaluate(context, this));
				if(eval)
				{
					string codeLiteral = Convert.ToString(patientActivity.Value.Evaluate(context, this));
					DateTime date = (DateTime)patientActivity.Date.Evaluate(context, this);
					string intervention = null;
					if(patientActivity.InterventionId != null)
					{
						intervention = (string)patientActivity.InterventionId.Evaluate(context, this);
					}
					// Any activity that is not diagnostic is cast to ProcedurePatientActivity. A
					// failed cast is caught, and that activity is dropped.
					if(patientActivity is Entities.DiagnosticPatientActivity)
					{
						// Type becomes a two-letter code. A Type outside the four cases leaves it
						// null, and null is passed on.
						string type = null;
						switch(((Entities.DiagnosticPatientActivity)patientActivity).Type)
						{
						case Entities.DiagnosticPatientActivityType.Documentary:
							type = "dd";
							break;
						case Entities.DiagnosticPatientActivityType.Joined:
							type = "dr";
							break;
						case Entities.DiagnosticPatientActivityType.Principal:
							type = "dp";
							break;
						case Entities.DiagnosticPatientActivityType.Significant:
							type = "ds";
							break;
						}
						// TypeDto is mapped to DiagType by member name; an unmatched name throws,
						// and the activity is dropped.
						DiagType typeDiag = (DiagType)Enum.Parse(typeof(DiagType), Enum.GetName(typeof(Entities.DiagnosticPatientActivityTypeDto), ((Entities.DiagnosticPatientActivity)patientActivity).TypeDto));
						values.Add(new Contracts.DiagnosticPatientActivity(codeLiteral, date, selectType, type, intervention, documentId, typeDiag));
					}
					else
					{
						ProcedureType type = (ProcedureType)Enum.Parse(typeof(ProcedureType), Enum.GetName(typeof(Entities.ProcedurePatientActivityType), ((Entities.ProcedurePatientActivity)patientActivity).Type));
						values.Add(new Contracts.ProcedurePatientActivity(codeLiteral, date, selectType, type, intervention, documentId));
					}
				}
			}
			catch
			{
			}
		}

		foreach(ModelFieldEditorBase field in this.Fields)
		{
			field.GetPatientActivities(context, actionType, values);
		}
	}
	/// <summary>
	/// One Get overload per antecedent kind. Each builds the contract object, sets its
	/// TypeAntecedent, fills the label and importance, then the kind-specific values. Evaluation
	/// errors are not caught here and reach the catch in GetPatientAntecedents.
	/// </summary>
	private class AntecedentVisitor : IPatientAntecedentSwitch<Contracts.Services.Easily.Antecedent>
	{
		private readonly EditionContext m_editionContext;
		private readonly ModelEditorBase m_model;
		public AntecedentVisitor(ModelEditorBase model, EditionContext editionContext)
		{
			this.m_editionContext = editionContext;
			this.m_model = model;
		}
		/// <summary>
		/// A null formula leaves the matching property at its default instead of clearing it.
		/// </summary>
		private void FillDefaultValues(Antecedent atcd, PatientAntecedent pAtcd)
		{
			if(pAtcd.Important != null)
			{
				atcd.Important = Convert.ToBoolean(pAtcd.Important.Evaluate(this.m_editionContext, this.m_model));
			}
			if(pAtcd.Label != null)
			{
				atcd.Libelle = Convert.ToString(pAtcd.Label.Evaluate(this.m_editionContext, this.m_model));
			}
		}
		private void FillAllergieValues(AllergieAntecedent atcd, AllergieBasePatientAntecedent pAtcd)
		{
			// Comment is copied as-is; only the date and the medical validation are evaluated.
			atcd.Commentaire = pAtcd.Comment;
			if(pAtcd.ScreeningDate != null)
			{
				atcd.DateObservation = (DateTime)pAtcd.ScreeningDate.Evaluate(this.m_editionContext, this.m_model);
			}
			if(pAtcd.MedicalValidation != null)
			{
				atcd.ValidationMedicale = Convert.ToBoolean(pAtcd.MedicalValidation.Evaluate(this.m_editionContext, this.m_model));
			}
		}
		private void FillDiagnosticValues(DiagnosticAntecedent atcd, DiagnosticBasePatientAntecedent pAtcd)
		{
			atcd.Commentaire = pAtcd.Comment;
			if(pAtcd.ScreeningDate != null)
			{
				object value = pAtcd.ScreeningDate.Evaluate(this.m_editionContext, this.m_model);
				// A DateTime result is written with ToShortDateString, which uses the current
				// culture, and always gets day precision.
				if(value is DateTime)
				{
					atcd.Date = ((DateTime)value).ToShortDateString();
					atcd.PeriodeType = Contracts.Services.Easily.TypePeriode.Jour;
				}
				else
				{
					// A text value is only tested to choose the precision: "2019" gives Annee,
					// "03/2019" gives Mois, "15/03/2019" gives Jour. If none match,
					// PeriodeType is left unset.
					string date = Convert.ToString(value);
					DateTime d;
					if(DateTime.TryParseExact(date, "yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
					{
						atcd.PeriodeType = Contracts.Services.Easily.TypePeriode.Annee;
					}
					else if(DateTime.TryParseExact(date, "MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
					{
						atcd.PeriodeType = Contracts.Services.Easily.TypePeriode.Mois;
					}
					else if (DateTime.TryParseExact(date, "dd/MM/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out d))
					{
						atcd.PeriodeType = Contracts.Services.Easily.TypePeriode.Jour;
					}
					// The text is stored unchanged whatever precision was found; the parsing above
					// only chooses PeriodeType.
					atcd.Date = Convert.ToString(value);
				}
			}
			if(pAtcd.Cim10Code != null)
			{
				atcd.CodeCIM10 = Convert.ToString(pAtcd.Cim10Code.Evaluate(this.m_editionContext, this.m_model));
			}
		}
		public Contracts.Services.Easily.Antecedent Get(AllergieMedicamenteusePatientAntecedent entity)
		{
			AllergieAntecedent atcd = new AllergieAntecedent();
			atcd.TypeAntecedent = TypeAntecedent.AllergieMedicamenteuse;
			FillDefaultValues(atcd, entity);
			FillAllergieValues(atcd, entity);
			return atcd;
		}
		public Contracts.Services.Easily.Antecedent Get(AllergieNonMedicamenteusePatientAntecedent entity)
		{
			AllergieAntecedent atcd = new AllergieAntecedent();
			atcd.TypeAntecedent = TypeAntecedent.AllergieNonMedicamenteuse;
			FillDefaultValues(atcd, entity);
			FillAllergieValues(atcd, entity);
			return atcd;
		}
		public Contracts.Services.Easily.Antecedent Get(ChirurgicalPatientAntecedent entity)
		{
			DiagnosticAntecedent atcd = new DiagnosticAntecedent();
			atcd.TypeAntecedent = TypeAntecedent.Chirurgical;
			FillDefaultValues(atcd, entity);
			FillDiagnosticValues(atcd, entity);
			return atcd;
		}
		public Contracts.Services.Easily.Antecedent Get(GynecoObstetriquePatientAntecedent entity)
		{
			DiagnosticAntecedent atcd = new DiagnosticAntecedent();
			atcd.TypeAntecedent = TypeAntecedent.Gynecologique;
			FillDefaultValues(atcd, entity);
			FillDiagnosticValues(atcd, entity);
			return atcd;
		}
		public Contracts.Services.Easily.Antecedent Get(MedicalPatientAntecedent entity)
		{
			DiagnosticAntecedent atcd = new DiagnosticAntecedent();
			atcd.TypeAntecedent = TypeAntecedent.Medical;
			FillDefaultValues(atcd, entity);
			FillDiagnosticValues(atcd, entity);
			return atcd;
		}
		public Contracts.Services.Easily.Antecedent Get(FamilialPatientAntecedent entity)
		{
			DiagnosticAntecedent atcd = new DiagnosticAntecedent();
			atcd.TypeAntecedent = TypeAntecedent.Familial;
			FillDefaultValues(atcd, entity);
			FillDiagnosticValues(atcd, entity);
			return atcd;
		}
		public Contracts.Services.Easily.Antecedent Get(FacteurRisquePatientAntecedent entity)
		{
			FacteurRisqueAntecedent atcd = new FacteurRisqueAntecedent();
			atcd.TypeAntecedent = TypeAntecedent.FacteursRisque;

			FillDefaultValues(atcd, entity);

			// A RiskFactor outside these three cases leaves TypeFacteurRisque at its default.
			switch(entity.RiskFactor)
			{
			case RiskFactorType.Tobacco:
				atcd.TypeFacteurRisque = TypeFacteurRisque.Tabac;
				break;
			case RiskFactorType.Alcohol:
				atcd.TypeFacteurRisque = TypeFacteurRisque.Alcool;
				break;
			case RiskFactorType.Addiction:
				atcd.TypeFacteurRisque = TypeFacteurRisque.Toxicomanie;
				break;
			}

			if(entity.RiskFactorState != null)
			{
				// The formula result is turned into an int and mapped as 1 to Actuel, 2 to Sevre
				// and 3 to Passe. For example "2" gives Sevre; any other number leaves the state
				// unset.
				switch(Convert.ToInt32(entity.RiskFactorState.Evaluate(this.m_editionContext, this.m_model)))
				{
				case 1:
					atcd.EtatFacteurRisque = EtatFacteurRisque.Actuel;
					break;
				case 2:
					atcd.EtatFacteurRisque = EtatFacteurRisque.Sevre;
					break;
				case 3:
					atcd.EtatFacteurRisque = EtatFacteurRisque.Passe;
					break;
				}
			}

			// Start and end dates are kept as text, with no parsing or precision detection.
			if(entity.StartDate != null)
			{
				atcd.DateDebut = Convert.ToString(entity.StartDate.Evaluate(this.m_editionContext, this.m_model));
			}
			if(entity.EndDate != null)
			{
				atcd.DateFin = Convert.ToString(entity.EndDate.Evaluate(this.m_editionContext, this.m_model));
			}
			if(entity.Description != null)
			{
				atcd.Description = Convert.ToString(entity.Description.Evaluate(this.m_editionContext, this.m_model));
			}
			if(entity.FagerstromScore != null)
			{
				atcd.ScoreFagerstrom = Convert.ToInt32(entity.FagerstromScore.Evaluate(this.m_editionContext, this.m_model));
			}
			if(entity.Quantity != null)
			{
				atcd.Quantite = Convert.ToInt32(entity.Quantity.Evaluate(this.m_editionContext, this.m_model));
			}
			return atcd;
		}
	}
	/// <summary>
	/// Each bookmark adds its value unless it returns null. The optional messages builder is passed
	/// on to every bookmark, and the collection is tagged with the model Id and Name.
	/// </summary>
	internal Contracts.ModelBookmarkValueCollection GetBookmarkValues(EditionContext context, StringBuilder messages = null)
	{
		List<Contracts.ModelBookmarkValue> values = new List<Contracts.ModelBookmarkValue>();
		foreach(Entities.ModelBookmark entry in this.m_descriptor.Bookmarks)
		{
			Contracts.ModelBookmarkValue bookmarkvalue = entry.GetValue(context, this, messages);
			if(bookmarkvalue!=null)
				values.Add(bookmarkvalue);
		}

		return new Contracts.ModelBookmarkValueCollection(new Contracts.ModelBookmark(this.m_descriptor.Id, this.m_descriptor.Name), values.ToArray());
	}
}
}
