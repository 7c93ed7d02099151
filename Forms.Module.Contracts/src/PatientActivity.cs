namespace Forms.Module.Contracts
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Base of diagnosis and procedure activities. Subclasses must stay listed as KnownType for WCF
    /// polymorphic transfer.
    /// </summary>
    [Serializable]
    [DataContract]
    [KnownType(typeof(DiagnosticPatientActivity))]
    [KnownType(typeof(ProcedurePatientActivity))]
    public abstract class PatientActivity
    {
        /// <summary>
        /// Construit une instance de la classe
        /// </summary>
        public PatientActivity() { }

        /// <summary>
        /// Construit une instance de la classe intialisé avec les valeursp passées
        /// </summary>
        public PatientActivity(string code, DateTime? date, ActionType actionType, string interventionId)
            : this(code, date, actionType, interventionId, null)
        { }

        /// <summary>
        /// Construit une instance de la classe intialisé avec les valeurs passées
        /// </summary>
        public PatientActivity(string code, DateTime? date, ActionType actionType, string interventionId, string extraProperties)
        {
            Code = code;
            Date = date;
            ActionType = actionType;
            InterventionId = interventionId;
            ExtraProperties = extraProperties;
        }

        /// <summary>
        /// Code de l'acte ou du diagnostic
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Date de l'acte ou du diagnostic
        /// </summary>
        [DataMember]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Identifiant de l'intervenant de l'acte
        /// </summary>
        [DataMember]
        public string InterventionId { get; set; }

        /// <summary>
        /// Type de l'acte : Création, actualisation ou suppression
        /// </summary>
        [DataMember]
        public ActionType ActionType { get; set; }

        /// <summary>
        /// Propriétés additionnelles de l'acte
        /// </summary>
        [DataMember]
        public string ExtraProperties { get; set; }

        /// <summary>
        /// Identity key used to match activities. It is computed, so both serializers skip it.
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]
        public abstract string Key { get; }
    }

    [Serializable]
    [DataContract]
    public sealed class DiagnosticPatientActivity : PatientActivity
    {
        public DiagnosticPatientActivity()
        { }

        public DiagnosticPatientActivity(string code, DateTime? date, ActionType actionType, string importance, string interventionId)
            : base(code, date, actionType, interventionId)
        {
            this.Importance = importance;
        }

        public DiagnosticPatientActivity(string code, DateTime? date, ActionType actionType, string importance, string interventionId, string extraProperties)
            : base(code, date, actionType, interventionId, extraProperties)
        {
            this.Importance = importance;
        }

        public DiagnosticPatientActivity(string code, DateTime? date, ActionType actionType, string importance, string interventionId, string extraProperties, DiagType type)
            : this(code, date, actionType, importance, interventionId, extraProperties)
        {
            this.DiagType = type;
        }

        /// <summary>
        /// Type de diagnostic : Diagnostic au sens CIM10, DRG (Groupage de séjour) ou quicky
        /// </summary>
        [DataMember]
        public DiagType DiagType { get; set; }

        /// <summary>
        /// Importance/sévérité de ce diagnostic pour le patient
        /// </summary>
        [DataMember]
        public string Importance { get; set; }

        /// <summary>
        /// Format "Importance;Code", with ";Type" appended only when DiagType is not Diagnostic;
        /// e.g. "P;A01" or "P;A01;Drg". A null Importance gives ";A01".
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]
        public override string Key
        {
            get
            {
                return
                    string.Concat(
                        this.Importance,
                        ';',
                        this.Code,
                        this.DiagType == DiagType.Diagnostic ? null : ';' + this.DiagType.ToString()
                    );
            }
        }
    }

    [Serializable]
    [DataContract]
    public sealed class ProcedurePatientActivity : PatientActivity
    {
        public ProcedurePatientActivity()
        { }

        public ProcedurePatientActivity(string code, DateTime? date, ActionType actionType, ProcedureType type, string interventionId)
            : base(code, date, actionType, interventionId)
        {
            this.Type = type;
        }

        public ProcedurePatientActivity(string code, DateTime? date, ActionType actionType, ProcedureType type, string interventionId, string extraProperties)
            : base(code, date, actionType, interventionId, extraProperties)
        {
            this.Type = type;
        }

        /// <summary>
        /// Type de l'acte : CCAM, GHM, PMSI ou Quicky
        /// </summary>
        [DataMember]
        public ProcedureType Type { get; set; }

        /// <summary>
        /// Format "Type;Code", e.g. "Ccam;ABC123". The Type enum name is part of the key, so
        /// renaming an enum member changes the keys.
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]
        public override string Key
        {
            get
            {
                return this.Type.ToString() + ';' + this.Code;
            }
        }
    }
}
