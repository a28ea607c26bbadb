using Xamarin.Forms;

namespace RalmeMex.Controls
{
    /// <summary>
    /// A date picker drawn without the platform's underline or border.
    /// </summary>
    public class BorderlessDatePicker : DatePicker
    {
    }
}
