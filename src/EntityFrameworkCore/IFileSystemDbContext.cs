/*
 * Gives the repositories a contract to depend on in place of the concrete FileSystemDbContext, and
 * exposes the two file tables.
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
/// This carries the same connection string name as the concrete context.
/// </summary>
[ConnectionStringName(FileSystemDbProperties.ConnectionStringName)]
public interface IFileSystemDbContext : IEfCoreDbContext
{
    DbSet<Files> Files { get; set; }

    DbSet<FileCategories> FileCategories { get; set; }
}
