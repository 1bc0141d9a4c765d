// Stand-in for Volo.Abp.Ddd.Domain (not served by NuGet here): the module, domain service,
// entity bases and repository interfaces that this module calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Auditing;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Guids;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Domain
{
    /// <summary>
    /// Lists, once every module has registered its services, the registered classes, so that the
    /// seeder and the definition managers find their contributors and providers.
    /// </summary>
    public class AbpDddDomainModule : AbpModule
    {
        public override void PostConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddSingleton(new RegisteredTypeList(context.Services.Where(s => !s.IsKeyedService && s.ImplementationType != null).Select(s => s.ImplementationType)));
        }
    }

    /// <summary>
    /// The classes registered in the host's services.
    /// </summary>
    public class RegisteredTypeList : List<Type>
    {
        public RegisteredTypeList(IEnumerable<Type> types) : base(types.Distinct())
        {
        }

        /// <summary>
        /// Resolves every registered class that is a <typeparamref name="T"/>.
        /// </summary>
        public IEnumerable<T> Resolve<T>(IServiceProvider serviceProvider)
        {
            return this.Where(typeof(T).IsAssignableFrom).Select(t => (T)serviceProvider.GetRequiredService(t));
        }
    }
}

namespace Volo.Abp.Domain.Services
{
    /// <summary>
    /// Base of the domain services; registered as a transient service by ABP's conventions.
    /// </summary>
    public abstract class DomainService : ITransientDependency
    {
        protected IGuidGenerator GuidGenerator { get; } = SimpleGuidGenerator.Instance;

        protected ICurrentTenant CurrentTenant { get; } = new CurrentTenant();
    }
}

namespace Volo.Abp.Domain.Entities
{
    /// <summary>
    /// An entity whose keys <see cref="GetKeys"/> lists.
    /// </summary>
    public abstract class Entity
    {
        public abstract object[] GetKeys();
    }

    /// <summary>
    /// An entity with a single Id.
    /// </summary>
    public abstract class Entity<TKey> : Entity
    {
        public virtual TKey Id { get; protected set; }

        protected Entity()
        {
        }

        protected Entity(TKey id)
        {
            Id = id;
        }

        public override object[] GetKeys()
        {
            return [Id];
        }
    }
}

namespace Volo.Abp.Domain.Entities.Auditing
{
    /// <summary>
    /// Audited, soft-deletable aggregate root. The framework's auditing fills CreatorId from the
    /// signed-in user; sign-in is not rebuilt here, so the caller sets it.
    /// </summary>
    public abstract class FullAuditedAggregateRoot<TKey> : Entities.Entity<TKey>, IMayHaveCreator, ISoftDelete
    {
        public Guid? CreatorId { get; set; }

        public bool IsDeleted { get; set; }

        protected FullAuditedAggregateRoot()
        {
        }

        protected FullAuditedAggregateRoot(TKey id) : base(id)
        {
        }
    }
}

namespace Volo.Abp.Auditing
{
    /// <summary>
    /// An entity that records who created it.
    /// </summary>
    public interface IMayHaveCreator
    {
        Guid? CreatorId { get; }
    }
}

namespace Volo.Abp.Domain.Repositories
{
    /// <summary>
    /// A repository of <typeparamref name="TEntity"/>.
    /// </summary>
    public interface IRepository<TEntity> where TEntity : class
    {
        Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken = default);

        Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate, bool includeDetails = false, CancellationToken cancellationToken = default);

        Task<IQueryable<TEntity>> GetQueryableAsync();

        Task<TEntity> InsertAsync(TEntity entity, bool autoSave = true, CancellationToken cancellationToken = default);
    }

    /// <summary>
    /// A repository of <typeparamref name="TEntity"/> keyed by <typeparamref name="TKey"/>.
    /// </summary>
    public interface IRepository<TEntity, TKey> : IRepository<TEntity> where TEntity : class
    {
    }
}
