/*
 * Holds the file-system table mappings that FileSystemDbContext applies to its model. Table names
 * take the shared prefix and schema from FileSystemDbProperties.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore.Modeling;
using QuaviNia.XTime.FileSystem.File;

namespace QuaviNia.XTime.FileSystem.EntityFrameworkCore;

public static class FileSystemDbContextModelCreatingExtensions
{
    public static void ConfigureFileSystem(
        this ModelBuilder builder)
    {
        Check.NotNull(builder, nameof(builder));

        builder.Entity<Files>(b =>
        {
            b.ToTable(FileSystemDbProperties.DbTablePrefix + "Files",   FileSystemDbProperties.DbSchema);
            // Maps the properties that the entity inherits from ABP base classes in the standard
            // ABP way.
            b.ConfigureByConvention(); //auto configure for the base class props
        });
        builder.Entity<FileCategories>(b =>
        {
            b.ToTable(FileSystemDbProperties.DbTablePrefix + "FileCategories",   FileSystemDbProperties.DbSchema);
            b.ConfigureByConvention(); //auto configure for the base class props
            
            // This composite key allows one row per file and category pair. For example, (file A,
            // category 1) can be stored once, while (file A, category 2) is a separate row.
            b.HasKey(e => new { e.FileId, e.CategoryId });
        });
    }
}
