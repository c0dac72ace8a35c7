/*
 * Holds the data access for Files through ABP's EF Core repository over IFileSystemDbContext, with
 * Guid keys.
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
    public static class FilesEfCoreQueryableExtensions
    {
        /// <summary>
        /// In both branches the query comes back as it was, with no Include calls added.
        /// </summary>
        public static IQueryable<Files> IncludeDetails(this IQueryable<Files> queryable, bool include = true)
        {
            if (!include)
           {
              return queryable;
           }
            return queryable
            ;
        }
    }

    public class FilesRepository : EfCoreRepository<IFileSystemDbContext, Files, Guid>, IFilesRepository
    {
        public FilesRepository(IDbContextProvider<IFileSystemDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }

        /// <summary>
        /// Because IncludeDetails adds nothing, a detailed query here loads the same columns as a
        /// plain one.
        /// </summary>
        public override async Task<IQueryable<Files>> WithDetailsAsync()
        {
            return (await GetQueryableAsync()).IncludeDetails();
        }
    }
}
