/*
 * Holds the data access for file and category links, built on ABP's EF Core repository over
 * IFileSystemDbContext.
 */
using System;
using System.Linq;
using QuaviNia.XTime.FileSystem.EntityFrameworkCore;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace QuaviNia.XTime.FileSystem.File
{
    public static class FileCategoriesEfCoreQueryableExtensions
    {
        /// <summary>
        /// Whether include is true or false, the query comes back with no related data added.
        /// </summary>
        public static IQueryable<FileCategories> IncludeDetails(this IQueryable<FileCategories> queryable, bool include = true)
        {
            if (!include)
           {
              return queryable;
           }
            return queryable
            ;
        }
    }

    /// <summary>
    /// Has no single-value id type because the entity uses the composite FileId and CategoryId key.
    /// </summary>
    public class FileCategoriesRepository : EfCoreRepository<IFileSystemDbContext, FileCategories>, IFileCategoriesRepository
    {
        public FileCategoriesRepository(IDbContextProvider<IFileSystemDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }

        /// <summary>
        /// ABP calls this for queries that ask for details. Here it returns the same query that
        /// GetQueryableAsync gives.
        /// </summary>
        public override async Task<IQueryable<FileCategories>> WithDetailsAsync()
        {
            return (await GetQueryableAsync()).IncludeDetails();
        }
    }
}
