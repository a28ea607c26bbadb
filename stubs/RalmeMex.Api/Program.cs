// Stands in for the servers the app talks to and that can't be had here: the MG365 checklist API
// (/checklistapi/api/...), the security API (/securityapi/api/...), the sign-in service and the Event
// Hub. It listens on http://127.0.0.1:5080 and https://127.0.0.1:5443, where the app's embedded
// service configuration points, answers from one JSON data file written in the app's own model
// shapes, and keeps there what the app posts.
// The data file is api-data.json in the data folder: RALMEMEX_API_DATA, else the user's local data
// folder/RalmeMex.Api. When the folder holds none, example-data.json (beside this file) seeds it.
using System;
using System.IO;

namespace RalmeMex.Api
{
    public static class Program
    {
        public static void Main()
        {
            var folder = System.Environment.GetEnvironmentVariable("RALMEMEX_API_DATA");
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.Create), "RalmeMex.Api");
            }

            ApiServer.Build(folder, "http://127.0.0.1:5080", "https://127.0.0.1:5443").Run();
        }
    }
}
