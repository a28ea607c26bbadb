using Xamarin.Forms;

namespace RalmeMex.Controls
{
    /// <summary>
    /// A time picker drawn without the platform's underline or border.
    /// </summary>
    public class BorderlessTimePicker : TimePicker
    {
    }
}
