/*
 * Maps the file-system entities onto a database context that also takes in the model settings of
 * the Site, Module, Identity and FeatureManagement modules. The repositories reach this context
 * through IFileSystemDbContext, and OnModelCreating builds one combined model that migrations can
 * use.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using QuaviNia.XTime.FileSystem.File;
using QuaviNia.XTime.Module.EntityFrameworkCore;
using QuaviNia.XTime.Site.EntityFrameworkCore;
using Volo.Abp.Identity.EntityFrameworkCore;
using Volo.Abp.FeatureManagement.EntityFrameworkCore;

namespace QuaviNia.XTime.FileSystem.EntityFrameworkCore;

/// <summary>
/// ABP resolves this context's connection by this name rather than by the default connection
/// string.
/// </summary>
[ConnectionStringName(FileSystemDbProperties.ConnectionStringName)]
public class FileSystemDbContext : AbpDbContext<FileSystemDbContext>, IFileSystemDbContext
{
    public DbSet<Files> Files { get; set; }

    public DbSet<FileCategories> FileCategories { get; set; }

    public FileSystemDbContext(DbContextOptions<FileSystemDbContext> options)
        : base(options)
    {

    }

    /// <summary>
    /// The base call must come first so that ABP's own settings for its base entity properties are
    /// in place before the module mappings are added.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder builder)
    {
        base.OnModelCreating(builder);

        /* Include modules to your migration db context */

        builder.ConfigureFileSystem();
        // These come from the imported Site, Module, Identity and FeatureManagement EF Core
        // namespaces, so their tables become part of this context's model and its migrations.
        builder.ConfigureSite(); 
        builder.ConfigureModule(); 
        builder.ConfigureIdentity(); 
        builder.ConfigureFeatureManagement();
    }
}
