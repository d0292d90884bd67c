/*
 * Starts the service by building and running a generic host whose configuration is extended with
 * the framework's default builder, logging settings and environment variables, then hands service
 * registration and pipeline setup to Startup.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.LoggingConfiguration;

namespace GALREVAN.ContentService.Apis
{
    public class Program
    {
        public static void Main(string[] args)
        {
            CreateHostBuilder(args).Build().Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args) =>
            Host.CreateDefaultBuilder(args)
                .ConfigureAppConfiguration((hostingContext, config) =>
                {
                    var env = hostingContext.HostingEnvironment;

                    // These sources are appended after the defaults, and later sources override
                    // earlier keys, so environment variables win.
                    config.CreateDefaultConfigurationBuilder(env)
                        .AddLogging()
                        .AddEnvironmentVariables();
                })
                .ConfigureWebHostDefaults(webBuilder =>
                {
                    webBuilder.UseStartup<Startup>();
                });
    }
}
