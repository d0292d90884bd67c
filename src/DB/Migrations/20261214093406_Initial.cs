/*
 * Builds the Img360Infos table on PostgreSQL to match the Img360Info entity: a uuid key and two
 * nullable text columns, with no column for the NotMapped ViewsObject.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace GALREVAN.ContentService.Apis.DB.Migrations
{
    /// <inheritdoc />
    public partial class Initial : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "Img360Infos",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uuid", nullable: false),
                    PrimaryLanguage = table.Column<string>(type: "text", nullable: true),
                    Views = table.Column<string>(type: "text", nullable: true)
                },
                constraints: table =>
                {
                    // Id is the only key column, and it is what DbSet.FindAsync looks up.
                    table.PrimaryKey("PK_Img360Infos", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down undoes Up; dropping the table discards every stored row.
            migrationBuilder.DropTable(
                name: "Img360Infos");
        }
    }
}
