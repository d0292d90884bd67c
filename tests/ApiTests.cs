/*
 * Boots the whole service against a local PostgreSQL test database and calls it over HTTP. The
 * shared Api fixture rebuilds the database from the migrations and seeds one record under the
 * static Id before any test runs. Each test then sends GET requests through Get, which asserts the
 * status and returns the body.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using GALREVAN.ContentService.Apis;
using GALREVAN.ContentService.DB;
using GALREVAN.ContentService.Entities;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace GALREVAN.ContentService.Tests
{
    public class ApiTests : IClassFixture<ApiTests.Api>
    {
        private static readonly string[] Lists = { "Titles", "Contents", "ShortInfos", "Audios", "Videos" };
        private static readonly Guid Id = Guid.NewGuid();

        public class Api : WebApplicationFactory<Startup>
        {
            public Api()
            {
                // Must be set before the host is built; the double underscore maps to
                // ConnectionStrings:ContentService, the string RegisterContentServiceComponents
                // reads.
                Environment.SetEnvironmentVariable("ConnectionStrings__ContentService",
                    "Host=localhost;Database=contentservice_tests;Username=postgres;Password=postgres");
                var db = Db();
                // Dropping and then migrating leaves exactly the Initial migration applied and no
                // rows from earlier runs.
                db.Database.EnsureDeleted();
                db.Database.Migrate();
                // For "Titles" this adds "Titles":[{"LanguageCode":"en","Value":"Titles
                // en"},{"LanguageCode":"de","Value":"Titles de"}], so info is one Img360ViewInfo
                // with all five lists.
                var info = "{" + string.Join(",", Lists.Select(n => $"\"{n}\":[{{\"LanguageCode\":\"en\",\"Value\":\"{n} en\"}},{{\"LanguageCode\":\"de\",\"Value\":\"{n} de\"}}]")) + "}";
                // One view holds info twice, so each value, such as "Titles en", is stored exactly
                // twice.
                db.Img360Infos.Add(new Img360Info { Id = Id, PrimaryLanguage = "de", Views = $"[{{\"ViewInfos\":[{info},{info}]}}]" });
                db.SaveChanges();
            }

            public ContentServiceDbContext Db() => Services.CreateScope().ServiceProvider.GetRequiredService<ContentServiceDbContext>();
        }

        private readonly Api _api;

        public ApiTests(Api api) => _api = api;

        private async Task<string> Get(string url, HttpStatusCode status)
        {
            var response = await _api.CreateClient().GetAsync(url);
            Assert.Equal(status, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        [Fact]
        public async Task HealthCheckSaysHelloWithVersion() =>
            Assert.Equal("Hello, I'm ContentService - v1.0.0.0", await Get("/v1/content-service/health/check", HttpStatusCode.OK));

        [Fact]
        public async Task DbCheckCountsMigrationsAndNeverCountsUnknownAppliedAsPending()
        {
            const string url = "/v1/content-service/health/dbcheck";
            Assert.Equal("Npgsql.EntityFrameworkCore.PostgreSQLMigration total 1,  applied 1, pending 0.\n", await Get(url, HttpStatusCode.OK));
            // Records an applied migration that the code does not contain; the endpoint must count
            // it as applied while total and pending stay unchanged.
            _api.Db().Database.ExecuteSql($"INSERT INTO \"__EFMigrationsHistory\" VALUES ({"20990101000000_Gone"}, {"10.0.4"})");
            Assert.EndsWith("total 1,  applied 2, pending 0.\n", await Get(url, HttpStatusCode.OK));
        }

        /// <summary>
        /// With no query the answer falls back to de, the seeded PrimaryLanguage.
        /// </summary>
        [Theory]
        [InlineData("?languageCode=en", "en", "de")]
        [InlineData("", "de", "en")]
        public async Task Img360NarrowsEveryListToOneLanguage(string query, string kept, string dropped)
        {
            var body = await Get($"/v1/img360/{Id}{query}", HttpStatusCode.OK);
            foreach (var name in Lists)
            {
                // Three pieces mean exactly two hits, one per ViewInfo, so the kept value survives
                // in both.
                Assert.Equal(3, body.Split($"{name} {kept}").Length);
                Assert.DoesNotContain($"{name} {dropped}", body);
            }
        }

        [Fact]
        public async Task Img360AnswersErrorsForUnknownAndMalformedIds()
        {
            // An unknown id still answers through the envelope, with camelCase names, null data
            // and a message.
            Assert.Contains("\"data\":null,\"message\":\"", await Get($"/v1/img360/{Guid.NewGuid()}", HttpStatusCode.InternalServerError));
            await Get("/v1/img360/not-a-guid", HttpStatusCode.BadRequest);
        }

        [Fact]
        public async Task SwaggerDescribesImg360WithXmlComments()
        {
            var json = await Get("/swagger/v1/swagger.json", HttpStatusCode.OK);
            Assert.Contains("\"/v{api-version}/img360/{id}\"", json);
            Assert.Contains("languageCode is optional", json);
            Assert.Contains("Swagger UI", await Get("/swagger/index.html", HttpStatusCode.OK));
        }
    }
}
