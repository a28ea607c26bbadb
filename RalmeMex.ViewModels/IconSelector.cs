namespace RalmeMex.ViewModels
{
    /// <summary>
    /// Values of ChecklistQuestion.ClearQuestionIconSelector while a checklist is being cleared:
    /// 0 answered but not clearable, 1 selected to clear, 2 clearable and not selected, 3 no
    /// clear icon.
    /// </summary>
    public static class IconSelector
    {
        public const int RadioIconHighlighted = 1;
        public const int RadioIcon = 2;
        public const int EditAndAnswerHidden = 3;
    }
}
