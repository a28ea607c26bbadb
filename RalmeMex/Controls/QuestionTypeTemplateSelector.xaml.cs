/*
 * Picks the view template for each checklist question by matching its QuestionType string against
 * fixed names, mapping several variants to one shared template and anything unrecognised to
 * UndefinedTemplate.
 */
using System;
using RalmeMex.Models;
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    class QuestionTypeTemplateSelector : DataTemplateSelector
    {
        public DataTemplate YesNoTemplate { get; set; }
        public DataTemplate TemperatureTemplate { get; set; }
        public DataTemplate ChoiceTemplate { get; set; }
        public DataTemplate UndefinedTemplate { get; set; }
        public DataTemplate ChoiceYesNoTemplate { get; set; }
        public DataTemplate QRCodeScanTemplate { get; set; }
        public DataTemplate BatchTrackingTemplate { get; set; }
        public DataTemplate TextEntryTemplate { get; set; }
        public DataTemplate NumericalRangeTemplate { get; set; }
        public DataTemplate InventoryTemplate { get; set; }
        public DataTemplate OilMonitoringTemplate { get; set; }
        public DataTemplate DateAndTimeTemplate { get; set; }

        /// <summary>
        /// The item must be a ChecklistQuestion, since any other type makes the cast throw. Each
        /// branch returns the property as it stands, so a template that was never assigned yields
        /// null.
        /// </summary>
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var x = (ChecklistQuestion)item;
            // Matching is exact and case-sensitive, spaces included: "QR Code" matches, but
            // "QRCode" or "qr code" fall through.
            switch (x.QuestionType)
            {
                case "YesNo":
                case "AutoResponseComplianceYesNo":
                case "AutoResponsePreferredYesNo":
                    return YesNoTemplate;

                // Both temperature variants render with the same template.
                case "Temperature":
                case "AutoAdvanceTemperature":
                    return TemperatureTemplate;

                case "Choice":
                    return ChoiceTemplate;

                case "ChoiceYesNo":
                    return ChoiceYesNoTemplate;

                case "TextEntry":
                    return TextEntryTemplate;

                case "QR Code":
                    return QRCodeScanTemplate;

                case "Numerical Range":
                    return NumericalRangeTemplate;

                case "Inventory":
                    return InventoryTemplate;

                case "Oil Monitoring":
                    return OilMonitoringTemplate;

                case "Date and Time":
                    return DateAndTimeTemplate;
            }

            // Reached for any unmatched value, including a null QuestionType, since no case tests
            // for null.
            return UndefinedTemplate;
        }
    }
}
