/*
 * Models the kinds of patient history entry a form can record. PatientAntecedent holds what every
 * entry shares: a type enum, condition, label and importance expressions, and a plain comment
 * string. Two abstract layers add a screening date, paired with a medical validation for allergies
 * or with a CIM10 code for diagnoses, and the risk-factor kind adds its own set. Loading runs from
 * the concrete class down, each ReadData reading its own keys and then calling its base. Parenting
 * runs base first, each level attaching its non-null expressions to the entry, and every sealed
 * kind answers two visitor families.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente un antecedent
    /// </summary>
    public abstract class PatientAntecedent : Entity
    {
        /// <summary>
        /// Stored independently of the concrete class, and ReadData passes AllergiesMedicamenteuses
        /// as the default whatever the subclass is.
        /// </summary>
        private PatientAntecedentType m_Type;
        private Expression m_Condition;
        private Expression m_Label;
        private Expression m_Important;
        /// <summary>
        /// A plain string rather than an Expression, so SetParent leaves it out.
        /// </summary>
        private string m_Comment;

        internal PatientAntecedent(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        /// <summary>
        /// Second dispatch family, limited to history entries. Each sealed subclass implements
        /// these beside the IEntityVisitor and IEntitySwitch overrides required by Entity.
        /// </summary>
        public abstract void Accept(IPatientAntecedentVisitor visitor);
        public abstract T Accept<T>(IPatientAntecedentSwitch<T> s);

        /// <summary>
        /// Meant to run after ReadData. Each expression gets this entry as its parent, not the
        /// entry's own parent, and the null checks allow for any expression that holds null.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_Condition != null)
                m_Condition.SetParent(this);
            if (m_Label != null)
                m_Label.SetParent(this);
            if (m_Important != null)
                m_Important.SetParent(this);
        }

        /// <summary>
        /// Subclasses read their own keys first and then call here. For a FacteurRisque entry the
        /// order is RiskFactor through FagerstromScore, then Type through Comment, then Entity's
        /// data.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_Type = ReadEnum(this, entities, element, "Type", PatientAntecedentType.AllergiesMedicamenteuses);
            m_Condition = ReadEntity<Expression>(this, entities, element, "Condition", null);
            m_Label = ReadEntity<Expression>(this, entities, element, "Label", null);
            m_Important = ReadEntity<Expression>(this, entities, element, "Important", null);
            // string.Empty is the default passed here, while the expression fields above are given
            // null.
            m_Comment = ReadString(this, entities, element, "Comment", string.Empty);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit le type d'antecedent
        /// </summary>
        public PatientAntecedentType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// Obtient ou définit l'expression qui enregistre l'antecedent
        /// </summary>
        public Expression Condition
        {
            get { return m_Condition; }
            // Plain assignment, so an expression set after SetParent has run keeps whatever parent
            // it had until SetParent runs again.
            set { m_Condition = value; }
        }

        /// <summary>
        /// Obtient ou définit l'expression qui renvoi le label de l'antecedent
        /// </summary>
        public Expression Label
        {
            get { return m_Label; }
            set { m_Label = value; }
        }

        /// <summary>
        /// Obtient ou définit l'expression qui renvoi l'état important de l'antécédant
        /// </summary>
        public Expression Important
        {
            get { return m_Important; }
            set { m_Important = value; }
        }

        /// <summary>
        /// Obtient ou définit commentaire de l'antécédant
        /// </summary>
        public string Comment
        {
            get { return m_Comment; }
            set { m_Comment = value; }
        }
    }

    #region Allergie base

    /// <summary>
    /// Représente un type d'antecedent Allergie
    /// </summary>
    public abstract class AllergieBasePatientAntecedent : PatientAntecedent
    {
        /// <summary>
        /// Distinct from the field of the same name in DiagnosticBasePatientAntecedent. Both read
        /// the "ScreeningDate" key, but each branch holds its own field.
        /// </summary>
        private Expression m_ScreeningDate;
        private Expression m_MedicalValidation;

        internal AllergieBasePatientAntecedent(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        /// <summary>
        /// Calls base first, so Condition, Label and Important are parented before ScreeningDate
        /// and MedicalValidation.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_ScreeningDate != null)
                m_ScreeningDate.SetParent(this);
            if (m_MedicalValidation != null)
                m_MedicalValidation.SetParent(this);
        }

        /// <summary>
        /// Reads the two allergy expressions and then defers to PatientAntecedent for the shared
        /// fields and type.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_ScreeningDate = ReadEntity<Expression>(this, entities, element, "ScreeningDate", null);
            m_MedicalValidation = ReadEntity<Expression>(this, entities, element, "MedicalValidation", null);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit la date du screening
        /// </summary>
        public Expression ScreeningDate
        {
            get { return m_ScreeningDate; }
            set { m_ScreeningDate = value; }
        }

        /// <summary>
        /// Obtient ou définit la validation mecicale
        /// </summary>
        public Expression MedicalValidation
        {
            get { return m_MedicalValidation; }
            set { m_MedicalValidation = value; }
        }
    }

    /// <summary>
    /// Represente un antecedent de type Allergie Medicamenteuse
    /// </summary>
    public sealed class AllergieMedicamenteusePatientAntecedent : AllergieBasePatientAntecedent
    {
        /// <summary>
        /// Internal, so only this assembly creates it; the entities dictionary and id pass
        /// unchanged up to Entity.
        /// </summary>
        internal AllergieMedicamenteusePatientAntecedent(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        /// <summary>
        /// Has no fields of its own, so all parenting comes from the allergy base and
        /// PatientAntecedent.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        /// <summary>
        /// Because this is statically AllergieMedicamenteusePatientAntecedent, overload resolution
        /// picks the visitor's Visit for this exact kind, with no cast.
        /// </summary>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// Same dispatch through the antecedent visitor interface that PatientAntecedent declares
        /// as abstract.
        /// </summary>
        public override void Accept(IPatientAntecedentVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Returns the value produced by the switch's Get overload for this type.
        /// </summary>
        public override T Accept<T>(IPatientAntecedentSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Represente un antecedent de type Allergie Non Medicamenteuse
    /// </summary>
    public sealed class AllergieNonMedicamenteusePatientAntecedent : AllergieBasePatientAntecedent
    {
        /// <summary>
        /// Holds the same data as the medication allergy kind. Visitors and switches tell the two
        /// apart only by which overload they receive.
        /// </summary>
        internal AllergieNonMedicamenteusePatientAntecedent(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor)
        {
            // Dispatches on the static type AllergieNonMedicamenteusePatientAntecedent, so this
            // kind reaches its own Visit overload.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IPatientAntecedentVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IPatientAntecedentSwitch<T> s)
        {
            return s.Get(this);
        }
    }
    #endregion Allergie base

    #region Diagnostic base

    /// <summary>
    /// Représente un type d'antecedent de type Diagnostic
    /// </summary>
    public abstract class DiagnosticBasePatientAntecedent : PatientAntecedent
    {
        /// <summary>
        /// Reads the same key as the allergy branch's ScreeningDate, but this field is paired with
        /// Cim10Code instead of MedicalValidation.
        /// </summary>
        private Expression m_ScreeningDate;
        private Expression m_Cim10Code;

        internal DiagnosticBasePatientAntecedent(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        /// <summary>
        /// Parenting order is Entity, then the three shared expressions, then ScreeningDate and
        /// Cim10Code.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_ScreeningDate != null)
                m_ScreeningDate.SetParent(this);
            if (m_Cim10Code != null)
                m_Cim10Code.SetParent(this);
        }

        /// <summary>
        /// Reads the two diagnosis expressions before handing off to PatientAntecedent for Type,
        /// Condition, Label, Important and Comment.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_ScreeningDate = ReadEntity<Expression>(this, entities, element, "ScreeningDate", null);
            m_Cim10Code = ReadEntity<Expression>(this, entities, element, "Cim10Code", null);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit la date du screening
        /// </summary>
        public Expression ScreeningDate
        {
            get { return m_ScreeningDate; }
            set { m_ScreeningDate = value; }
        }

        /// <summary>
        /// Obtient ou définit le code CIM10
        /// </summary>
        public Expression Cim10Code
        {
            get { return m_Cim10Code; }
            set { m_Cim10Code = value; }
        }
    }

    /// <summary>
    /// Represente un antecedent de type Chirurgical
    /// </summary>
    public sealed class ChirurgicalPatientAntecedent : DiagnosticBasePatientAntecedent
    {
        /// <summary>
        /// Chirurgical, GynecoObstetrique, Medical and Familial share one data shape from the
        /// diagnosis base, and only their types tell them apart.
        /// </summary>
        internal ChirurgicalPatientAntecedent(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        /// <summary>
        /// Adds nothing to parenting; the chain goes diagnosis base, then PatientAntecedent, then
        /// Entity.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor)
        {
            // The static type of this selects the surgical Visit overload, so a visitor separates
            // it from the other three diagnosis kinds.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IPatientAntecedentVisitor visitor)
        {
            // Same selection through the antecedent-only visitor family.
            visitor.Visit(this);
        }

        public override T Accept<T>(IPatientAntecedentSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Represente un antecedent de type Gyneco Obstetrique
    /// </summary>
    public sealed class GynecoObstetriquePatientAntecedent : DiagnosticBasePatientAntecedent
    {
        /// <summary>
        /// Same data shape as the other diagnosis kinds; only its type differs.
        /// </summary>
        internal GynecoObstetriquePatientAntecedent(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor)
        {
            // Overload resolution on this picks the GynecoObstetriquePatientAntecedent Visit.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IPatientAntecedentVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IPatientAntecedentSwitch<T> s)
        {
            // Returns what the switch's GynecoObstetriquePatientAntecedent Get overload produces.
            return s.Get(this);
        }
    }

    /// <summary>
    /// Represente un antecedent de type Medical
    /// </summary>
    public sealed class MedicalPatientAntecedent : DiagnosticBasePatientAntecedent
    {
        /// <summary>
        /// Another diagnosis kind with no fields beyond the diagnosis base.
        /// </summary>
        internal MedicalPatientAntecedent(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor)
        {
            // Routes to the MedicalPatientAntecedent Visit overload through the static type of
            // this.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IPatientAntecedentVisitor visitor)
        {
            // Same routing for the antecedent visitor family.
            visitor.Visit(this);
        }

        public override T Accept<T>(IPatientAntecedentSwitch<T> s)
        {
            return s.Get(this);
        }
    }

    /// <summary>
    /// Represente un antecedent de type Familial
    /// </summary>
    public sealed class FamilialPatientAntecedent : DiagnosticBasePatientAntecedent
    {
        /// <summary>
        /// Last of the four diagnosis kinds; it reads and parents only what its bases declare.
        /// </summary>
        internal FamilialPatientAntecedent(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            base.ReadData(entities, element);
        }

        public override void Accept(IEntityVisitor visitor)
        {
            // Routes to the FamilialPatientAntecedent Visit overload.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IPatientAntecedentVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override T Accept<T>(IPatientAntecedentSwitch<T> s)
        {
            // Returns the result of the switch's FamilialPatientAntecedent Get overload.
            return s.Get(this);
        }
    }

    #endregion Diagnostic base

    /// <summary>
    /// Represente un antecedent de type Facteur de Risque
    /// </summary>
    public sealed class FacteurRisquePatientAntecedent : PatientAntecedent
    {
        /// <summary>
        /// An enum, so it is not parented; ReadData passes RiskFactorType.Tobacco as its default.
        /// </summary>
        private RiskFactorType m_RiskFactor;
        /// <summary>
        /// The six expressions from here down are parented in SetParent in declaration order, each
        /// only when non-null.
        /// </summary>
        private Expression m_RiskFactorState;
        private Expression m_StartDate;
        private Expression m_EndDate;
        private Expression m_Description;
        private Expression m_Quantity;
        private Expression m_FagerstromScore;

        internal FacteurRisquePatientAntecedent(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        { }

        /// <summary>
        /// Derives straight from PatientAntecedent, so base.SetParent parents only the three shared
        /// expressions before these six.
        /// </summary>
        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_RiskFactorState != null)
                m_RiskFactorState.SetParent(this);
            if (m_StartDate != null)
                m_StartDate.SetParent(this);
            if (m_EndDate != null)
                m_EndDate.SetParent(this);
            if (m_Description != null)
                m_Description.SetParent(this);
            if (m_Quantity != null)
                m_Quantity.SetParent(this);
            if (m_FagerstromScore != null)
                m_FagerstromScore.SetParent(this);
        }

        /// <summary>
        /// Reads seven own keys, then base.ReadData adds Type, Condition, Label, Important and
        /// Comment, then Entity's data.
        /// </summary>
        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            m_RiskFactor = ReadEnum(this, entities, element, "RiskFactor", RiskFactorType.Tobacco);
            m_RiskFactorState = ReadEntity<Expression>(this, entities, element, "RiskFactorState", null);
            m_StartDate = ReadEntity<Expression>(this, entities, element, "StartDate", null);
            m_EndDate = ReadEntity<Expression>(this, entities, element, "EndDate", null);
            m_Description = ReadEntity<Expression>(this, entities, element, "Description", null);
            m_Quantity = ReadEntity<Expression>(this, entities, element, "Quantity", null);
            m_FagerstromScore = ReadEntity<Expression>(this, entities, element, "FagerstromScore", null);

            base.ReadData(entities, element);
        }

        /// <summary>
        /// Obtient ou définit le type de risk facteur
        /// </summary>
        public RiskFactorType RiskFactor
        {
            get { return m_RiskFactor; }
            set { m_RiskFactor = value; }
        }

        /// <summary>
        /// Obtient ou définit l'etat du risk facteur
        /// </summary>
        public Expression RiskFactorState
        {
            get { return m_RiskFactorState; }
            // Plain assignment; a new expression has this entry as parent only once SetParent runs
            // again.
            set { m_RiskFactorState = value; }
        }

        /// <summary>
        /// Obtient ou définit la date de début
        /// </summary>
        public Expression StartDate
        {
            get { return m_StartDate; }
            set { m_StartDate = value; }
        }

        /// <summary>
        /// Obtient ou définit la date de fin
        /// </summary>
        public Expression EndDate
        {
            get { return m_EndDate; }
            set { m_EndDate = value; }
        }

        /// <summary>
        /// Obtient ou définit la description
        /// </summary>
        public Expression Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        /// <summary>
        /// Obtient ou définit la quantité
        /// </summary>
        public Expression Quantity
        {
            get { return m_Quantity; }
            set { m_Quantity = value; }
        }

        /// <summary>
        /// Obtient ou définit le score de Fagerstrom
        /// </summary>
        public Expression FagerstromScore
        {
            get { return m_FagerstromScore; }
            set { m_FagerstromScore = value; }
        }

        public override void Accept(IEntityVisitor visitor)
        {
            // Unlike the other sealed kinds, this one sits directly under PatientAntecedent, but
            // dispatch works the same way, by the static type of this.
            visitor.Visit(this);
        }

        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        public override void Accept(IPatientAntecedentVisitor visitor)
        {
            // Antecedent-family dispatch to the FacteurRisquePatientAntecedent overload.
            visitor.Visit(this);
        }

        public override T Accept<T>(IPatientAntecedentSwitch<T> s)
        {
            // Returns what the switch's FacteurRisquePatientAntecedent Get overload computes.
            return s.Get(this);
        }
    }
}
