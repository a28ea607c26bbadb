/*
 * Registers a device with an Azure notification hub under category tags;
 * InitializeNotificationService takes the hub connection details and device token.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.Services
{
    public interface IFirebaseRegistrationService
    {
        void InitializeNotificationService(string hubConnectionString, string hubName, string deviceToken);

        Task SendRegistrationTokenToAzureNotificationHub(List<string> categories);
    }
}
