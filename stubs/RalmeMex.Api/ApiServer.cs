// Part of the web API stand-in: the web server. Each request is logged as one line on standard output;
// a bearer token that names no live session gets 401 before any endpoint runs; a path that no endpoint
// serves gets 404.
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace RalmeMex.Api
{
    public static class ApiServer
    {
        /// <summary>
        /// The stand-in over the data folder, listening on these addresses once it runs.
        /// </summary>
        public static WebApplication Build(string folder, params string[] urls)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            var data = new ApiData(folder);
            builder.WebHost.UseUrls(urls);
            builder.WebHost.ConfigureKestrel(kestrel => kestrel.ConfigureHttpsDefaults(https => https.ServerCertificate = EventHubApi.Certificate(data.Folder)));
            var app = builder.Build();
            app.Use(async (context, next) =>
            {
                var bearer = Sessions.Bearer(context.Request);
                if (bearer != null && data.Answer(root => Sessions.OfBearer(root, bearer)) == null)
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                }
                else
                {
                    await next();
                }

                Console.WriteLine($"[api] {context.Request.Method} {context.Request.Path}{context.Request.QueryString} -> {context.Response.StatusCode}");
            });

            SignInApi.Map(app, data);
            WebSignInApi.Map(app, data);
            LanguageApi.Map(app, data);
            StoreApi.Map(app, data);
            ChecklistApi.Map(app, data);
            NotificationApi.Map(app, data);
            ReportApi.Map(app, data);
            TrainingApi.Map(app, data);
            UsersApi.Map(app, data);
            MenuApi.Map(app, data);
            EventHubApi.Map(app, data);
            CorrectiveActionApi.Map(app, data);
            return app;
        }
    }
}
