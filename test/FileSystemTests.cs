/*
 * Tests the file repositories against an in-memory SQLite database. The test module opens one
 * connection and shares it through the options singleton, because an in-memory SQLite database
 * lasts only while its connection is open. Each test goes through RunAsync, which builds a fresh
 * application and so a fresh database. RunAsync checks that the context and its interface resolve
 * to the same scoped instance, creates the schema, and hands the scope's provider to the test
 * body.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.FileSystem.EntityFrameworkCore;
using QuaviNia.XTime.FileSystem.File;
using Volo.Abp;
using Volo.Abp.Modularity;
using Xunit;

namespace QuaviNia.XTime.FileSystem.Tests;

[DependsOn(typeof(FileSystemEntityFrameworkCoreModule))]
public class FileSystemTestModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connection = new SqliteConnection("Data Source=:memory:");
        connection.Open();
        context.Services.AddSingleton(new DbContextOptionsBuilder<FileSystemDbContext>().UseSqlite(connection).Options);
    }
}

public class FileSystemTests
{
    private static async Task RunAsync(Func<IServiceProvider, Task> job)
    {
        using var application = AbpApplicationFactory.Create<FileSystemTestModule>();
        application.Initialize();
        using var scope = application.ServiceProvider.CreateScope();
        var dbContext = scope.ServiceProvider.GetRequiredService<FileSystemDbContext>();
        Assert.Same(dbContext, scope.ServiceProvider.GetRequiredService<IFileSystemDbContext>());
        dbContext.Database.EnsureCreated();
        await job(scope.ServiceProvider);
    }

    [Fact]
    public async Task Files_are_stored_and_listed()
    {
        await RunAsync(async services =>
        {
            var files = services.GetRequiredService<IFilesRepository>();
            Assert.IsType<FilesRepository>(files);
            var ids = new[] { (await files.InsertAsync(new Files())).Id, (await files.InsertAsync(new Files())).Id };
            // Both sides are ordered because the query guarantees no order.
            Assert.Equal(ids.Order(), (await files.WithDetailsAsync()).Select(f => f.Id).ToList().Order());
        });
    }

    [Fact]
    public async Task A_file_is_linked_to_each_category_once()
    {
        await RunAsync(async services =>
        {
            var file = await services.GetRequiredService<IFilesRepository>().InsertAsync(new Files());
            var categories = services.GetRequiredService<IFileCategoriesRepository>();
            Assert.IsType<FileCategoriesRepository>(categories);
            var ids = new[] { Guid.NewGuid(), Guid.NewGuid() };
            foreach (var id in ids)
            {
                await categories.InsertAsync(new FileCategories { FileId = file.Id, CategoryId = id });
            }
            // Inserting the same file and category pair again must fail, so the pair acts as a
            // unique key.
            await Assert.ThrowsAnyAsync<Exception>(() => categories.InsertAsync(new FileCategories { FileId = file.Id, CategoryId = ids[0] }));
            // The failed duplicate must not show up, leaving exactly the two inserted category
            // ids.
            Assert.Equal(ids.Order(), (await categories.WithDetailsAsync()).Where(c => c.FileId == file.Id).Select(c => c.CategoryId).ToList().Order());
        });
    }
}
