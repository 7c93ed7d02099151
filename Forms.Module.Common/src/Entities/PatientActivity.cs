using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Represente un activité patient
    /// </summary>
    public abstract class PatientActivity : Entity
    {
        /// <summary>
        /// Shared fields of the diagnostic and procedure activities; subclasses read their own enum
        /// before calling base.ReadData.
        /// </summary>
        private Expression m_Condition;
        private Expression m_Value;
        private Expression m_Date;
        private Expression m_InterventionId;
        private PatientActivitySaveAction m_SaveAction;
        private Expression m_ExtraProperties;
        internal PatientActivity(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            // Every expression here is optional, so each is re-parented only when present; a new
            // expression field needs its own line here or it keeps no parent.
            if (m_Condition != null)
                m_Condition.SetParent(this);
            if (m_Value != null)
                m_Value.SetParent(this);
            if (m_Date != null)
                m_Date.SetParent(this);
            if (m_InterventionId != null)
                m_InterventionId.SetParent(this);
            if (m_ExtraProperties != null)
                m_ExtraProperties.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Condition = ReadEntity<Expression>(this, entities, element, "Condition", null);
            m_Value = ReadEntity<Expression>(this, entities, element, "Value", null);
            m_Date = ReadEntity<Expression>(this, entities, element, "Date", null);
            m_InterventionId = ReadEntity<Expression>(this, entities, element, "InterventionId", null);
            // Activities default to OnSave when the XML gives no SaveAction.
            m_SaveAction = ReadEnum(this, entities, element, "SaveAction", PatientActivitySaveAction.OnSave);
            // ExtraProperties is optional and null when absent.
            m_ExtraProperties = ReadEntity<Expression>(this, entities, element, "ExtraProperties", null);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit l'expression qui enregistre l'activité
        /// </summary>
        public Expression Condition
        {
            get { return m_Condition; }
            set { m_Condition = value; }
        }

        /// <summary>
        /// Obtient ou définit la valeur de l'activité
        /// </summary>
        public Expression Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// Obtient ou définit l'expression date de l'activité
        /// </summary>
        public Expression Date
        {
            get { return m_Date; }
            set { m_Date = value; }
        }

        /// <summary>
        /// Obtient ou définit l'IDDI (Temporaire) de l'intervention pour le cas chirurgical
        /// </summary>
        public Expression InterventionId
        {
            // May be null; read like the other expressions with no default.
            get { return m_InterventionId; }
            set { m_InterventionId = value; }
        }

        /// <summary>
        /// Obtient ou définit ce qui provoque la sauvegarde de l'activité patient
        /// </summary>
        public PatientActivitySaveAction SaveAction
        {
            get { return m_SaveAction; }
            set { m_SaveAction = value; }
        }

        /// <summary>
        /// Obtient ou définit des propriétés supplémentaires à associer au dto de l'activité patient
        /// </summary>
        public Expression ExtraProperties
        {
            get { return m_ExtraProperties; }
            set { m_ExtraProperties = value; }
        }
    }

    /// <summary>
    /// Represente un acton de soin (Diagnostic)
    /// </summary>
    public sealed class DiagnosticPatientActivity : PatientActivity
    {
        private DiagnosticPatientActivityType m_Type;
        private DiagnosticPatientActivityTypeDto m_TypeDto;

        internal DiagnosticPatientActivity(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Type defaults to Normal and TypeDto to Diagnostic when absent.
            m_Type = ReadEnum(this, entities, element, "Type", DiagnosticPatientActivityType.Normal);
            m_TypeDto = ReadEnum(this, entities, element, "TypeDto", DiagnosticPatientActivityTypeDto.Diagnostic);

            // Subclass enums are read first, then the shared activity fields in the base.
            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit le type d'acte de soin (Diagnostic)
        /// </summary>
        public DiagnosticPatientActivityType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// Obtient ou définit le type du DTO de l'activité patient
        /// </summary>
        public DiagnosticPatientActivityTypeDto TypeDto
        {
            get { return m_TypeDto; }
            set { m_TypeDto = value; }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Represente un acton de soin (Procedure)
    /// </summary>
    public sealed class ProcedurePatientActivity : PatientActivity
    {
        private ProcedurePatientActivityType m_Type;

        internal ProcedurePatientActivity(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Procedure type defaults to UCD when the XML gives none.
            m_Type = ReadEnum(this, entities, element, "Type", ProcedurePatientActivityType.UCD);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit le type d'acte de soin (Procedure)
        /// </summary>
        public ProcedurePatientActivityType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }
    }
}
