/*
 * Builds the module host, creates the SQLite schema when it is absent, inserts one new file, and
 * links that file to each command-line argument parsed as a category id. An argument that fails to
 * parse or to insert is printed with its error and skipped, so the remaining arguments still run.
 * It then prints every stored file with its linked category ids, including files from earlier
 * runs, since the database file persists between runs.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.FileSystem.EntityFrameworkCore;
using QuaviNia.XTime.FileSystem.File;
using Volo.Abp;
using Volo.Abp.Modularity;

using var application = AbpApplicationFactory.Create<ExampleModule>();
application.Initialize();
using var scope = application.ServiceProvider.CreateScope();
scope.ServiceProvider.GetRequiredService<FileSystemDbContext>().Database.EnsureCreated();
var files = scope.ServiceProvider.GetRequiredService<IFilesRepository>();
var categories = scope.ServiceProvider.GetRequiredService<IFileCategoriesRepository>();
var file = await files.InsertAsync(new Files());
foreach (var arg in args)
{
    try
    {
        await categories.InsertAsync(new FileCategories { FileId = file.Id, CategoryId = Guid.Parse(arg) });
    }
    catch (Exception e)
    {
        Console.WriteLine(arg + ": " + e.Message);
    }
}
// All links are loaded once, so each file's categories are filtered in memory rather than queried
// per file.
var links = (await categories.WithDetailsAsync()).ToList();
foreach (var stored in (await files.WithDetailsAsync()).ToList())
{
    Console.WriteLine(stored.Id + ": " + string.Join(", ", links.Where(l => l.FileId == stored.Id).Select(l => l.CategoryId)));
}

[DependsOn(typeof(FileSystemEntityFrameworkCoreModule))]
public class ExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The context takes its options from the container, so they are registered here as a
        // singleton.
        context.Services.AddSingleton(new DbContextOptionsBuilder<FileSystemDbContext>().UseSqlite("Data Source=FileSystem.db").Options);
    }
}
