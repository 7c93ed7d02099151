using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using Forms.Printing;
using Forms.Module.Common.Model;
using Forms.Module.Contracts;

namespace Forms.Module.Common.Entities
{
    /// <summary>
    /// Représente un élement permettant l'affichage d'une valeur dans une plage définit par un TickPlacement (None, Both, Right, Left) et un curseur (Slider).
    /// </summary>
    public sealed class SliderElement : SingleValueSourceElement
    {
        bool m_ShowButtons;
        SliderTickPlacement m_TickPlacement;

        Expression m_IsEnable;

        /// <summary>
        /// Obtient ou définit l'expression utilisée pour rendre la plage active ou non.
        /// </summary>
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
        /// <summary>
        /// Obtient ou définit si les boutons de navigation entre les valeurs sont affichés ou non.
        /// </summary>
        public bool ShowButtons
        {
            get
            {
                return m_ShowButtons;
            }
            set
            {
                m_ShowButtons = value;
            }
        }
        /// <summary>
        /// Obtient ou définit la position des ticks par rapport à la plage de valeurs.
        /// </summary>
        public SliderTickPlacement TickPlacement
        {
            get
            {
                return m_TickPlacement;
            }
            set
            {
                m_TickPlacement = value;
            }
        }

        /// <summary>
        /// Retourne la hauteur de l'élément
        /// </summary>
        public override int GetHeight()
        {
            // Reports a height of 0, unlike the other elements here.
            return 0;
        }

        protected override void GenerateHtmlContent(XmlWriter writer, EditionContext context, View view, int availableWidth, bool forTouchDevice, bool omitContainer)
        {
            // Only sliders bound to a model field render. Any other value source, or a missing
            // field, writes no markup at all.
            var valueSource = Value as ModelValueSource;
            if (valueSource == null) return;

            var sliderModelField = valueSource.Field;
            if (sliderModelField == null) return;

            bool readOnly = false;
            // Defaults apply to field types other than the two integer kinds: range 0 to 1000,
            // editable unless the context is read-only.
            int min = 0;
            int max = 1000;
            if (sliderModelField is IntegerModelField)
            {
                var integerField = (IntegerModelField)sliderModelField;
                min = integerField.MinValue;
                // int.MaxValue means no upper bound was set. The slider then uses 1000 and also
                // stores 1000 back into the field's MaxValue, so later reads of that field,
                // including PDF output, see 1000.
                if (integerField.MaxValue == int.MaxValue)
                {
                    integerField.MaxValue = max;
                }
                else
                {
                    max = integerField.MaxValue;
                }
            }
            else if (sliderModelField is ComputedIntegerModelField)
            {
                var computedField = (ComputedIntegerModelField)sliderModelField;
                min = computedField.MinValue;
                if (computedField.MaxValue == int.MaxValue)
                {
                    computedField.MaxValue = max;
                }
                else
                {
                    max = computedField.MaxValue;
                }
                // A computed integer field is always rendered read-only, whatever the context
                // says.
                readOnly = true;
            }
            if (!readOnly)
            {
                readOnly = context.Readonly;
            }

            writer.WriteStartElement("fm-slider");
            writer.WriteAttributeString("data-element-id", Id.ToString("N"));

            writer.WriteAttributeString("fm-width", availableWidth.ToString());

            writer.WriteAttributeString("fm-min", min.ToString());
            writer.WriteAttributeString("fm-max", max.ToString());
            // Binds to data.model.<filtered name>.value in the Angular scope.
            writer.WriteAttributeString("fm-model", String.Format("data.model.{0}.value", sliderModelField.FilteredName));
            writer.WriteAttributeString("fm-tick-placement", TickPlacement.ToString());
            if (ShowButtons)
            {
                writer.WriteAttributeString("fm-show-buttons", "true");
            }

            if (readOnly)
            {
                writer.WriteAttributeString("fm-readonly", "fm-readonly");
            }

            if (IsEnable != null)
            {
                writer.WriteAttributeString("fm-enable", IsEnable.GetAngularExpression());
            }

            // Writing an empty string forces a separate closing tag instead of a self-closing one.
            writer.WriteString(string.Empty);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Retourne la valeur par défaut de la largeur de l'élement. (150)
        /// </summary>
        public override int? DefaultWidth
        {
            get
            {
                return 150;
            }
        }


        /// <summary>
        /// Permet de générer un Element dans un PDF.
        /// </summary>
        protected override Printing.Element InternalGeneratePdf(EditionContext editionContext, PrintingContext printingContext, Common.Model.ModelEditorBase model, int availableWidth)
        {
            // Prints the value as text with its range, e.g. "42 (min = 0, max = 1000)". A null
            // value prints an empty bordered box.
            var valueSource = Value as ModelValueSource;
            if (valueSource == null) return null;

            TextAlignment alignment = TextAlignment.Center;

            int min = 0;
            // Fields that are not integer fields print min and max as 0.
            int max = 0;
            var sliderModelField = valueSource.Field;
            if (sliderModelField is IntegerModelField)
            {
                min = ((IntegerModelField)sliderModelField).MinValue;
                max = ((IntegerModelField)sliderModelField).MaxValue;
            }
            else if (sliderModelField is ComputedIntegerModelField)
            {
                min = ((ComputedIntegerModelField)sliderModelField).MinValue;
                max = ((ComputedIntegerModelField)sliderModelField).MaxValue;
            }
            string textContent = string.Empty;
            if (sliderModelField != null)
            {
                // First() requires an editor whose Descriptor is this field in model.Fields.
                // Without one it throws.
                var sliderEditor = model.Fields.Where(f => f.Descriptor == sliderModelField).First();
                if (sliderEditor is IntegerModelFieldEditor)
                {
                    var integerValue = ((IntegerModelFieldEditor)sliderEditor).Value;
                    if (integerValue.HasValue)
                    {
                        textContent += integerValue.Value.ToString(CultureInfo.CurrentCulture);
                        textContent += string.Format(" (min = {0}, max = {1})", min, max);
                    }
                }
                else if (sliderEditor is ComputedIntegerModelFieldEditor)
                {
                    var integerValue = ((ComputedIntegerModelFieldEditor)sliderEditor).Value;
                    if (integerValue.HasValue)
                    {
                        textContent += integerValue.Value.ToString(CultureInfo.CurrentCulture);
                        textContent += string.Format(" (min = {0}, max = {1})", min, max);
                    }
                }
                var text = new Text(textContent ?? string.Empty, printingContext.NormalFont, false, Theme.TextSize, Theme.TextColor, alignment, false);
                text.HorizontalAlignment = alignment == TextAlignment.Center ? 0d : 1d;
                // The text is framed by a 1-unit border on the theme's input background, like an
                // input field.
                return new Border(text, 1, null, Theme.InputBackgroundColor);
            }
            return null;
        }

        #region implementation

        internal SliderElement(Dictionary<Guid, Entity> entities, Guid id)
            : base(entities, id)
        {
        }

        internal override void SetParent(Entity parent)
        {
            base.SetParent(parent);

            if (m_IsEnable != null) m_IsEnable.SetParent(this);
        }

        internal override void ReadData(Dictionary<Guid, Entity> entities, XmlElement element)
        {
            // Defaults: no buttons, no ticks, no enable expression.
            m_ShowButtons = ReadBool(entities, element, "ShowButtons", false);
            m_TickPlacement = ReadEnum<SliderTickPlacement>(entities, element, "TickPlacement", SliderTickPlacement.None);
            m_IsEnable = ReadEntity<Expression>(entities, element, "IsEnable", null);

            base.ReadData(entities, element);
        }

        #endregion

        #region Visitor

        /// <summary>
        /// Accepte un objet implémentant IEntityVisitor
        /// </summary>
        /// <param name="visitor">Objet demandeur de service</param>
        public override void Accept(IEntityVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepte un objet implémentant IEntitySwitch<T>
        /// </summary>
        /// <typeparam name="T">Type de donnée retournée par le convertisseur</typeparam>
        /// <param name="s">Objet demandeur de service</param>
        /// <returns>La donnée retournée par le convertisseur</returns>
        public override T Accept<T>(IEntitySwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// Accepte un objet implémentant IValueSourceElementVisitor
        /// </summary>
        /// <param name="visitor">Objet demandeur de service</param>
        public override void Accept(IValueSourceElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepte un objet implémentant IElementVisitor
        /// </summary>
        /// <param name="visitor">Objet demandeur de service</param>
        public override void Accept(IElementVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Accepte un objet implémentant IValueSourceElementSwitch<T>
        /// </summary>
        /// <typeparam name="T">Type de donnée retournée par le convertisseur</typeparam>
        /// <param name="s">Objet demandeur de service</param>
        /// <returns>La donnée retournée par le convertisseur</returns>
        public override T Accept<T>(IValueSourceElementSwitch<T> s)
        {
            return s.Get(this);
        }

        /// <summary>
        /// Accepte un objet implémentant IElementSwitch<T>
        /// </summary>
        /// <typeparam name="T">Type de donnée retournée par le convertisseur</typeparam>
        /// <param name="s">Objet demandeur de service</param>
        /// <returns>La donnée retournée par le convertisseur</returns>
        public override T Accept<T>(IElementSwitch<T> s)
        {
            return s.Get(this);
        }

        #endregion
    }
}
