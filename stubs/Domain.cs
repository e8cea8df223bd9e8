// Stand-in for the unserved ABP packages Volo.Abp.Ddd.Domain and Volo.Abp.MultiTenancy: only the members this project calls.
using System.Threading.Tasks;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
    /// <summary>
    /// Loads the stand-in assembly, so that the module system registers its services.
    /// </summary>
    public class AbpDddDomainModule : AbpModule
    {
    }
}

namespace Volo.Abp.Domain.Entities
{
    public abstract class Entity<TKey>
    {
        public TKey Id { get; protected set; }

        protected Entity() { }

        protected Entity(TKey id)
        {
            Id = id;
        }
    }
}

namespace Volo.Abp.Domain.Entities.Auditing
{
    /// <summary>
    /// Audited entity; no audit fields are kept by this stand-in.
    /// </summary>
    public abstract class FullAuditedEntity<TKey> : Entity<TKey>
    {
        protected FullAuditedEntity() { }

        protected FullAuditedEntity(TKey id) : base(id) { }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    public interface IRepository<TEntity, TKey> where TEntity : class
    {
        Task<TEntity> InsertAsync(TEntity entity);
    }
}

namespace Volo.Abp.MultiTenancy
{
    public interface IMultiTenant
    {
        System.Guid? TenantId { get; }
    }
}
