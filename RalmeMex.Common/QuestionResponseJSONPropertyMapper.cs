namespace RalmeMex.Common
{
    /// <summary>
    /// Keys under which a question response is stored as JSON. The string values are what gets
    /// persisted, so renaming a constant is harmless but changing a value stops saved responses
    /// from being read back. Most values carry the "QuestionResponse" prefix, but the food item id,
    /// temperature, TPM, range, batch and trigger keys do not, so a new key cannot be assumed to
    /// follow either pattern. Two constants must never share a value, or one field would overwrite
    /// the other in the same object. The TPM, batch and preferred limits apply only to some
    /// question types, so readers should allow them to be absent.
    /// </summary>
    public static class QuestionResponseJSONPropertyMapper
    {
        /// <summary>
        /// Timestamp when the response was saved
        /// </summary>
        public const string ResponseTimestamp = "QuestionResponseItemTimestamp";

        /// <summary>
        /// Username that made the response
        /// </summary>
        public const string ResponseUser = "QuestionResponseItemUsername";

        /// <summary>
        /// Value for bool type or reading value
        /// </summary>
        public const string ResponseValue = "QuestionResponseItemValue";

        /// <summary>
        /// Value for the second reading (previously was labelled 'aux')
        /// </summary>
        public const string ResponseValue2 = "QuestionResponseItemValue2";

        /// <summary>
        /// Question identifier for this response
        /// </summary>
        public const string ResponseKey = "QuestionResponseItemKey";

        /// <summary>
        /// Food item if applicable
        /// </summary>
        public const string SelectedFoodItem = "QuestionResponseSelectedFoodItem";

        /// <summary>
        /// Food Item Identifier
        /// </summary>
        public const string SelectedFoodItemId = "FoodItemKey";

        /// <summary>
        /// Compliance temp low
        /// </summary>
        public const string ComplianceTemperatureLow = "ComplianceTemperatureLow";

        /// <summary>
        /// Compliance temp high
        /// </summary>
        public const string ComplianceTemperatureHigh = "ComplianceTemperatureHigh";

        /// <summary>
        /// Preferred temp low, only applies to some types of questions
        /// </summary>
        public const string PreferredTemperatureLow = "PreferredTemperatureLow";

        /// <summary>
        /// Preferred temp high, only applies to some types of questions
        /// </summary>
        public const string PreferredTemperatureHigh = "PreferredTemperatureHigh";

        /// <summary>
        /// "True"/"False" string whether the response was in compliance or not
        /// </summary>
        public const string ResponseCompliant = "ResponseCompliant";

        /// <summary>
        /// Type of the response
        /// </summary>
        public const string ResponseType = "ResponseType";

        /// <summary>
        /// Acceptable high value
        /// </summary>
        public const string RangeHigh = "RangeHigh";

        /// <summary>
        /// Acceptable low value
        /// </summary>
        public const string RangeLow = "RangeLow";

        /// <summary>
        /// Was the bluetooth thermometer used for this response
        /// </summary>
        public const string SelectedFoodItemBluetoothThermometerUsed = "SelectedFoodItemBluetoothThermometerUsed";

        /// <summary>
        /// Was the corrective action performed and documented?
        /// </summary>
        public const string CorrectiveActionResponse = "QuestionResponseItemCorrectiveActionResponse";

        /// <summary>
        /// Batch number - ATP Swab questions
        /// </summary>
        public const string BatchNumber = "BatchNumber";

        /// <summary>
        /// Quantity - ATP Swab questions
        /// </summary>
        public const string BatchQuantity = "BatchQuantity";

        /// <summary>
        /// TPM in compliance - ATP Swab questions
        /// </summary>
        public const string ComplianceTPMLow = "ComplianceTPMLow";

        /// <summary>
        /// TPM in compliance - ATP Swab questions
        /// </summary>
        public const string ComplianceTPMHigh = "ComplianceTPMHigh";

        /// <summary>
        /// Preferred TPM - ATP Swab questions
        /// </summary>
        public const string PreferredTPMLow = "PreferredTPMLow";

        /// <summary>
        /// Preferred TPM - ATP Swab questions
        /// </summary>
        public const string PreferredTPMHigh = "PreferredTPMHigh";

        /// <summary>
        /// True or False if the response was for a key critical control point
        /// </summary>
        public const string IsTriggerType = "IsTriggerType";
    }
}
