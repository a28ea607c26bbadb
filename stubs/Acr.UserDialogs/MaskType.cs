// Stands in for Acr.UserDialogs.MaskType.
namespace Acr.UserDialogs
{
    public enum MaskType
    {
        None
    }
}
