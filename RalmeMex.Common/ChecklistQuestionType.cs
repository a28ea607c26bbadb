/*
 * Holds the question type names as string constants.
 */
namespace RalmeMex.Common
{
    public static class ChecklistQuestionType
    {
        public const string YesNo = "YesNo";
        public const string Temperature = "Temperature";
        public const string Choice = "Choice";
        public const string ChoiceYesNo = "ChoiceYesNo";
        public const string TextEntry = "TextEntry";
        public const string AutoAdvanceTemperature = "AutoAdvanceTemperature";
        public const string AutoResponseComplianceYesNo = "AutoResponseComplianceYesNo";
        public const string AutoResponsePreferredYesNo = "AutoResponsePreferredYesNo";
        /// <summary>
        /// These values contain spaces, as in QR Code and Numerical Range, and string equality with
        /// == is ordinal and case-sensitive, so a type text must match exactly.
        /// </summary>
        public const string QRCode = "QR Code";
        public const string NumericalRange = "Numerical Range";
        /// <summary>
        /// ChemicalInventory's value is Inventory, not its constant name.
        /// </summary>
        public const string ChemicalInventory = "Inventory";
        public const string OilMonitoring = "Oil Monitoring";
        public const string DateAndTime = "Date and Time";
    }
}
