// Stand-in for ABP's Volo.Abp.EntityFrameworkCore package, not served: context, registration and
// repositories, handing the work on to EF Core.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Volo.Abp.EntityFrameworkCore
{
    public interface IEfCoreDbContext
    {
        DbSet<TEntity> Set<TEntity>()
            where TEntity : class;

        Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
    }

    public abstract class AbpDbContext<TDbContext> : DbContext, IEfCoreDbContext
        where TDbContext : DbContext
    {
        protected AbpDbContext(DbContextOptions<TDbContext> options)
            : base(options)
        {
        }
    }

    public interface IDbContextProvider<TDbContext>
    {
        Task<TDbContext> GetDbContextAsync();
    }

    /// <summary>
    /// Hands out the scope's single context, whereas ABP's provider takes it from the current unit
    /// of work and throws when there is none.
    /// </summary>
    public class ScopedDbContextProvider<TDbContext> : IDbContextProvider<TDbContext>
    {
        private readonly TDbContext _dbContext;

        public ScopedDbContextProvider(TDbContext dbContext)
        {
            _dbContext = dbContext;
        }

        public Task<TDbContext> GetDbContextAsync()
        {
            return Task.FromResult(_dbContext);
        }
    }

    public class AbpEntityFrameworkCoreModule : AbpModule
    {
    }

    public class DbContextRegistrationOptions
    {
        private readonly IServiceCollection _services;

        public DbContextRegistrationOptions(IServiceCollection services)
        {
            _services = services;
        }

        public void AddRepository<TEntity, TRepository>()
        {
            foreach (var type in typeof(TRepository).GetInterfaces())
            {
                _services.AddScoped(type, typeof(TRepository));
            }
        }
    }

    public static class DbContextServiceCollectionExtensions
    {
        public static void AddAbpDbContext<TDbContext>(
            this IServiceCollection services,
            Action<DbContextRegistrationOptions> optionsBuilder)
            where TDbContext : DbContext, IEfCoreDbContext
        {
            // The context is registered as plain scoped, so the DbContextOptions<TDbContext> its
            // constructor needs must already be in the container, whereas ABP builds those options
            // from AbpDbContextOptions.
            services.AddScoped<TDbContext>();
            foreach (var type in typeof(TDbContext).GetInterfaces().Where(i => i.GetInterfaces().Contains(typeof(IEfCoreDbContext))))
            {
                services.AddScoped(type, provider => provider.GetRequiredService<TDbContext>());
            }
            services.AddScoped(typeof(IDbContextProvider<>), typeof(ScopedDbContextProvider<>));
            optionsBuilder(new DbContextRegistrationOptions(services));
        }
    }
}

namespace Volo.Abp.EntityFrameworkCore.Modeling
{
    public static class EntityTypeBuilderExtensions
    {
        public static void ConfigureByConvention(this EntityTypeBuilder b)
        {
            // The stand-in base classes carry only their keys, which EF maps by its own conventions.
        }
    }
}

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    public class EfCoreRepository<TDbContext, TEntity> : IRepository<TEntity>
        where TDbContext : IEfCoreDbContext
        where TEntity : class
    {
        private readonly IDbContextProvider<TDbContext> _dbContextProvider;

        public EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
        {
            _dbContextProvider = dbContextProvider;
        }

        public async Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            return (await _dbContextProvider.GetDbContextAsync()).Set<TEntity>();
        }

        public virtual Task<IQueryable<TEntity>> WithDetailsAsync()
        {
            return GetQueryableAsync();
        }

        // Saves at once: the stand-in has no unit of work.
        public async Task<TEntity> InsertAsync(TEntity entity)
        {
            var dbContext = await _dbContextProvider.GetDbContextAsync();
            dbContext.Set<TEntity>().Add(entity);
            await dbContext.SaveChangesAsync();
            return entity;
        }
    }

    public class EfCoreRepository<TDbContext, TEntity, TKey> : EfCoreRepository<TDbContext, TEntity>, IRepository<TEntity, TKey>
        where TDbContext : IEfCoreDbContext
        where TEntity : class
    {
        public EfCoreRepository(IDbContextProvider<TDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }
    }
}
