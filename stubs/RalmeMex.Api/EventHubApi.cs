// Part of the web API stand-in: the Event Hub that the app sends each submitted checklist to (over
// https, at https://{namespace}.servicebus.windows.net/{hub}/publishers/{publisher}/messages, where
// the namespace 127.0.0.1:5443/ points at this stand-in). A message ({Checklist:{...}}) is kept under
// "Checklists", replacing an earlier copy of the same checklist, and answered 201 as the hub does.
// The https listener's certificate is made on the first start and kept in the data folder.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace RalmeMex.Api
{
    internal static class EventHubApi
    {
        public static void Map(WebApplication app, ApiData data)
        {
            app.MapPost("/.servicebus.windows.net/{hub}/publishers/{publisher}/messages", async (HttpRequest request) =>
            {
                var checklist = (await Json.Body(request))?["Checklist"] as JsonObject;
                if (checklist == null || string.IsNullOrEmpty(checklist.Text("InstanceIdentifier")))
                {
                    return Results.BadRequest();
                }

                return data.Change(root =>
                {
                    var kept = root.List("Checklists");
                    var old = kept.OfType<JsonObject>().FirstOrDefault(c => Json.Same(c.Text("InstanceIdentifier"), checklist.Text("InstanceIdentifier")));
                    if (old?["ListReviews"] is JsonArray reviews && reviews.Count > 0)
                    {
                        checklist["ListReviews"] = reviews.DeepClone();
                    }

                    kept.Remove(old);
                    checklist["SubmittedServerTime"] = DateTime.UtcNow.ToString("o");
                    kept.Add(checklist.DeepClone());
                    return Results.StatusCode(StatusCodes.Status201Created);
                });
            });
        }

        /// <summary>
        /// The https certificate kept in the folder (eventhub.pfx, with eventhub.crt for a device to
        /// trust), made self-signed for 127.0.0.1 when the folder has none; its name is its own, so
        /// that a device trusting several of them finds the right one.
        /// </summary>
        public static X509Certificate2 Certificate(string folder)
        {
            var file = Path.Combine(folder, "eventhub.pfx");
            if (!File.Exists(file))
            {
                using (var key = RSA.Create(2048))
                {
                    var request = new CertificateRequest($"CN=RalmeMex web API stand-in {Guid.NewGuid():N}", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
                    var names = new SubjectAlternativeNameBuilder();
                    names.AddIpAddress(IPAddress.Loopback);
                    request.CertificateExtensions.Add(names.Build());
                    request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension(new OidCollection { new Oid("1.3.6.1.5.5.7.3.1") }, false));
                    using (var made = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(5)))
                    {
                        File.WriteAllBytes(file, made.Export(X509ContentType.Pfx));
                        File.WriteAllText(Path.Combine(folder, "eventhub.crt"), made.ExportCertificatePem());
                    }
                }
            }

            return X509CertificateLoader.LoadPkcs12FromFile(file, null);
        }
    }
}
