// Stand-in for the maker's GALREVAN.Framework.ApiUtils package, which no registry serves:
// only the members this service calls, handing on to ASP.NET Core, API versioning and Swashbuckle.
using System;
using System.IO;
using System.Threading.Tasks;
using GALREVAN.Framework.ApiUtils.Responses;
using GALREVAN.Framework.ApiUtils.Utils;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace GALREVAN.Framework.ApiUtils
{
    public static class StartupHelpers
    {
        public static IConfigurationBuilder CreateDefaultConfigurationBuilder(IHostEnvironment env) =>
            new ConfigurationBuilder().CreateDefaultConfigurationBuilder(env);

        public static IConfigurationBuilder CreateDefaultConfigurationBuilder(this IConfigurationBuilder builder, IHostEnvironment env) =>
            builder.AddJsonFile("appsettings.json", true).AddJsonFile($"appsettings.{env.EnvironmentName}.json", true);

        public static IServiceCollection RegisterApiVersioningComponents(this IServiceCollection services) => services.AddApiVersioning();

        public static IServiceCollection RegisterSwaggerServiceComponents(this IServiceCollection services, IConfiguration configuration, string xmlFile) =>
            services.AddSwaggerGen(o => o.IncludeXmlComments(Path.Combine(AppContext.BaseDirectory, xmlFile)));

        public static IApplicationBuilder UseSwaggerConfig(this IApplicationBuilder app, IConfiguration configuration) => app.UseSwagger().UseSwaggerUI();

        public static IServiceCollection RegisterCommonServiceComponents(this IServiceCollection services, IConfiguration configuration) =>
            services.AddScoped<IHttpRequestHelper, HttpRequestHelper>();

        public static IApplicationBuilder UseCommonConfig(this IApplicationBuilder app) => app.UseRouting();
    }
}

namespace GALREVAN.Framework.ApiUtils.Utils
{
    public interface IHttpRequestHelper
    {
    }

    public class HttpRequestHelper : IHttpRequestHelper
    {
    }
}

namespace GALREVAN.Framework.ApiUtils.Responses
{
    // The envelope of every answer: the data, or the error message.
    public class ResponseObject<T>
    {
        public T Data { get; set; }
        public string Message { get; set; }
    }
}

namespace GALREVAN.Framework.ApiUtils.Controllers
{
    public abstract class ApiControllerBase : ControllerBase
    {
        private readonly ILogger _logger;

        protected ApiControllerBase(IHttpRequestHelper httpRequestHelper, ILogger logger)
        {
            _logger = logger;
        }

        protected async Task<IActionResult> ExecuteFunction<T>(Func<Task<T>> function)
        {
            try
            {
                return Ok(new ResponseObject<T> { Data = await function() });
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "{Message}", ex.Message);
                return StatusCode(500, new ResponseObject<T> { Message = ex.Message });
            }
        }
    }
}
