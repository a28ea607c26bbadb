// Stands in for Xamarin.Essentials.Permissions: off a device nothing is withheld from the app, so
// each permission is granted.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>()
            where TPermission : new()
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>()
            where TPermission : new()
        {
            return Task.FromResult(PermissionStatus.Granted);
        }

        public class LocationWhenInUse
        {
        }
    }
}
