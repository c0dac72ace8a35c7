// Stand-in for ABP's Volo.Abp.Ddd.Domain package, not served: entity bases and repository interfaces.
using System.Linq;
using System.Threading.Tasks;

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity
    {
    }

    public abstract class Entity<TKey> : Entity
    {
        public TKey Id { get; protected set; }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity>
        where TEntity : class
    {
        Task<IQueryable<TEntity>> GetQueryableAsync();

        Task<IQueryable<TEntity>> WithDetailsAsync();

        /// <summary>
        /// Unlike ABP's, it takes no autoSave or cancellation arguments.
        /// </summary>
        Task<TEntity> InsertAsync(TEntity entity);
    }

    public interface IRepository<TEntity, TKey> : IRepository<TEntity>
        where TEntity : class
    {
    }
}
