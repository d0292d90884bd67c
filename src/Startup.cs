/*
 * Builds its own IConfiguration in the constructor, separate from the host's, and passes it to
 * every registration and middleware call. The runtime calls ConfigureServices first to register
 * controllers, versioning, Swagger, messaging and several library component groups, then Configure
 * to assemble the request pipeline, ending with controller endpoint mapping.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using GALREVAN.ContentService.Business;
using GALREVAN.Framework.ApiUtils;
using GALREVAN.Framework.LoggingConfiguration;
using System.Reflection;
using GALREVAN.FeedbackService.Busines;
using GALREVAN.Framework.Business.Cache;
using GALREVAN.Framework.Common.SearchClause;
using GALREVAN.Framework.Logging.Business;
using GALREVAN.Framework.Messaging;
using GALREVAN.Framework.Models;
using GALREVAN.Framework.SignalRUtils;
using GALREVAN.BaseService.Business;
using GALREVAN.BaseCategory.Business;
using GALREVAN.Dictionary.Licenses.Client;

namespace GALREVAN.ContentService.Apis
{
    public class Startup
    {
        public Startup(IWebHostEnvironment env)
        {
            // Same sources as the host configuration, rebuilt here because this instance is what
            // the registrations below receive.
            var builder = StartupHelpers.CreateDefaultConfigurationBuilder(env).AddLogging().AddEnvironmentVariables();
            if (env.IsDevelopment())
            {
                // User secrets are added last, so in Development they override environment
                // variables with the same key.
                builder.AddUserSecrets<Startup>();
            }
            Configuration = builder.Build();
        }

        #region Properties

        public IConfiguration Configuration { get; }

        #endregion

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            services.AddControllers();
            services.RegisterApiVersioningComponents();
            services.AddHttpContextAccessor();
            // Swagger reads the XML documentation file named after the assembly; e.g. assembly Foo
            // gives Foo.xml.
            services.RegisterSwaggerServiceComponents(Configuration, Assembly.GetExecutingAssembly().GetName().Name + ".xml");
            services.AddConveyMessaging();
            services.RegisterLoggingComponents(Configuration);
            // Each component group below reads its settings from the same Configuration instance.
            services.RegisterCommonServiceComponents(Configuration);
            services.RegisterFeedbackServiceComponents(Configuration);
            services.RegisterSignalRCommonComponents(Configuration);
            services.RegisterBaseServiceComponents(Configuration);
            services.RegisterBaseCategoryComponents(Configuration);
            services.RegisterContentServiceComponents(Configuration);
            services.RegisterLicensesClientComponents(Configuration);

            services.RegisterArticleServiceComponents(Configuration);
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env, IHttpContextAccessor contextAccessor)
        {
            if (env.IsDevelopment())
            {
                // Detailed exception pages are shown only in Development; other environments rely
                // on the framework's logging and common configuration.
                app.UseDeveloperExceptionPage();
            }
            app.UseSignalRCommonConfig();
            app.UseSwaggerConfig(Configuration);
            app.UseFrameworkLogging(Configuration, contextAccessor);
            // Static files are served before endpoint mapping, so a matching file is returned
            // without reaching a controller.
            app.UseStaticFiles();
            app.UseCommonConfig();

            app.UseEndpoints(endpoints =>
            {
                // Maps attribute-routed controllers such as the health check under their versioned
                // routes.
                endpoints.MapControllers();

            });
        }
    }
}
