/*
 * Sets this module up in the ABP module system. It registers FileSystemDbContext and the two
 * custom repositories in its place for Files and FileCategories.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;
using Volo.Abp.EntityFrameworkCore;

namespace QuaviNia.XTime.FileSystem.EntityFrameworkCore;

/// <summary>
/// The listed modules are configured before this one, which makes their services available here.
/// </summary>
[DependsOn(
    typeof(FileSystemDomainModule),
    typeof(AbpEntityFrameworkCoreModule),
    typeof(Site.EntityFrameworkCore.SiteEntityFrameworkCoreModule)
    )]
public class FileSystemEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAbpDbContext<FileSystemDbContext>(options =>
        {
            // Requests for the repository of Files or FileCategories then get these classes
            // instead of ABP's default repository.
            options.AddRepository<QuaviNia.XTime.FileSystem.File.Files, QuaviNia.XTime.FileSystem.File.FilesRepository>();
            options.AddRepository<QuaviNia.XTime.FileSystem.File.FileCategories, QuaviNia.XTime.FileSystem.File.FileCategoriesRepository>();
        });
    }
}
