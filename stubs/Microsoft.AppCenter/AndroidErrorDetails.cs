// Stands in for Microsoft.AppCenter.Crashes.AndroidErrorDetails.
namespace Microsoft.AppCenter.Crashes
{
    public class AndroidErrorDetails
    {
        public string ThreadName { get; set; }
    }
}
