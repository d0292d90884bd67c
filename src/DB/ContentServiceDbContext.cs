/*
 * EF Core context for the content database: its one set, Img360Infos, maps to the Img360Infos
 * table that the Initial migration creates.
 */
using GALREVAN.ContentService.Entities;
using Microsoft.EntityFrameworkCore;

namespace GALREVAN.ContentService.DB
{
    public class ContentServiceDbContext : DbContext
    {
        public ContentServiceDbContext(DbContextOptions<ContentServiceDbContext> options) : base(options)
        {
        }

        public DbSet<Img360Info> Img360Infos { get; set; }
    }
}
