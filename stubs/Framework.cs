// Stand-in for the maker's other GALREVAN.Framework packages and the sibling services' client
// packages, which no registry serves: only the members this service calls. Registrations that no
// job of this service uses return their argument and register nothing.
using System.Text.Json;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.Framework.Common
{
    public static class MappingExtensions
    {
        // Maps by property names into a new deep copy.
        public static TDestination AutoMap<TSource, TDestination>(this TSource source) =>
            JsonSerializer.Deserialize<TDestination>(JsonSerializer.Serialize(source));
    }
}

namespace GALREVAN.Framework.LoggingConfiguration
{
    public static class LoggingConfigurationExtensions
    {
        public static IConfigurationBuilder AddLogging(this IConfigurationBuilder builder) => builder.AddJsonFile("logging.json", true);

        public static IApplicationBuilder UseFrameworkLogging(this IApplicationBuilder app, IConfiguration configuration, IHttpContextAccessor contextAccessor) => app;
    }
}

namespace GALREVAN.Framework.Logging.Business
{
    public static class LoggingExtensions
    {
        public static IServiceCollection RegisterLoggingComponents(this IServiceCollection services, IConfiguration configuration) => services;
    }
}

namespace GALREVAN.Framework.Messaging
{
    public static class MessagingExtensions
    {
        public static IServiceCollection AddConveyMessaging(this IServiceCollection services) => services;
    }
}

namespace GALREVAN.Framework.SignalRUtils
{
    public static class SignalRExtensions
    {
        public static IServiceCollection RegisterSignalRCommonComponents(this IServiceCollection services, IConfiguration configuration) => services;

        public static IApplicationBuilder UseSignalRCommonConfig(this IApplicationBuilder app) => app;
    }
}

namespace GALREVAN.FeedbackService.Busines
{
    public static class FeedbackServiceExtensions
    {
        public static IServiceCollection RegisterFeedbackServiceComponents(this IServiceCollection services, IConfiguration configuration) => services;
    }
}

namespace GALREVAN.BaseService.Business
{
    public static class BaseServiceExtensions
    {
        public static IServiceCollection RegisterBaseServiceComponents(this IServiceCollection services, IConfiguration configuration) => services;

        public static IServiceCollection RegisterArticleServiceComponents(this IServiceCollection services, IConfiguration configuration) => services;
    }
}

namespace GALREVAN.BaseCategory.Business
{
    public static class BaseCategoryExtensions
    {
        public static IServiceCollection RegisterBaseCategoryComponents(this IServiceCollection services, IConfiguration configuration) => services;
    }
}

namespace GALREVAN.Dictionary.Licenses.Client
{
    public static class LicensesClientExtensions
    {
        public static IServiceCollection RegisterLicensesClientComponents(this IServiceCollection services, IConfiguration configuration) => services;
    }
}

namespace GALREVAN.Framework.Entities { }
namespace GALREVAN.Framework.LoggingConfiguration.Extensions { }
namespace GALREVAN.Framework.Business.Cache { }
namespace GALREVAN.Framework.Common.SearchClause { }
namespace GALREVAN.Framework.Models { }
