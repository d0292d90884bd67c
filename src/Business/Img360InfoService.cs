/*
 * Fetches one Img360Info row by its Guid key through the EF Core context, and wires that lookup
 * into dependency injection. RegisterContentServiceComponents adds the context on PostgreSQL using
 * the ContentService connection string. It also adds Img360InfoService as scoped, so each request
 * scope gets a service that holds that scope's context.
 */
using System;
using System.Threading.Tasks;
using GALREVAN.ContentService.DB;
using GALREVAN.ContentService.Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace GALREVAN.ContentService.Business
{
    public interface IImg360InfoService
    {
        Task<Img360Info> FindAsync(Guid id);
    }

    public class Img360InfoService : IImg360InfoService
    {
        private readonly ContentServiceDbContext _dbContext;

        public Img360InfoService(ContentServiceDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        /// <summary>
        /// An unknown id completes with null, not an exception.
        /// </summary>
        public Task<Img360Info> FindAsync(Guid id) => _dbContext.Img360Infos.FindAsync(id).AsTask();
    }

    public static class ContentServiceExtensions
    {
        public static IServiceCollection RegisterContentServiceComponents(this IServiceCollection services, IConfiguration configuration)
        {
            services.AddDbContext<ContentServiceDbContext>(o => o.UseNpgsql(configuration.GetConnectionString("ContentService")));
            return services.AddScoped<IImg360InfoService, Img360InfoService>();
        }
    }
}
