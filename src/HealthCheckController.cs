/*
 * Serves two GET health endpoints under a versioned route: one returns a greeting with this
 * assembly's version, the other reports the database provider and Entity Framework Core migration
 * counts. The migration check pulls internal services from the injected DbContext and compares
 * migration ids defined in the assembly with those recorded in the history table.
 */
using System.Linq;
using System.Reflection;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using GALREVAN.ContentService.DB;

namespace GALREVAN.ContentService.Apis
{
    [ApiController]
    [ApiVersion("1.0")]
    [Route("v{api-version:apiVersion}/content-service/health")]
    public class HealthCheckController : ControllerBase
    {
        private readonly ContentServiceDbContext _dbContext;

        public HealthCheckController(ContentServiceDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        [HttpGet("check")]
        public IActionResult IsAlive()
        {
            // The version comes from the executing assembly, so it reflects this service's build.
            return Ok($"Hello, I'm ContentService - v{Assembly.GetExecutingAssembly().GetName().Version}");
        }

        [HttpGet("dbcheck")]
        public IActionResult IsDbAlive()
        {
            string result = string.Empty;
            result += _dbContext.Database.ProviderName;

            var migrationAssembly = _dbContext.GetService<IMigrationsAssembly>();
            // Reading applied migrations queries the database, so an unreachable database surfaces
            // as an exception rather than an Ok result.
            var historyRepository = _dbContext.GetService<IHistoryRepository>();
            var allMigrations = migrationAssembly.Migrations.Keys;
            var appliedMigrations = historyRepository.GetAppliedMigrations().Select(r => r.MigrationId);
            // Pending is the set difference of ids; e.g. 5 defined and 3 applied gives pending 2.
            var pending = allMigrations.Except(appliedMigrations);
            result += $"Migration total {allMigrations.Count()},  applied {appliedMigrations.Count()}, pending {pending.Count()}.\n";

            return Ok(result);
        }
    }
}
