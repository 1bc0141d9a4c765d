// Stand-in for Volo.Abp.EntityFrameworkCore (not served by NuGet here): the repository base on
// EF Core. There is no unit of work: inserting saves at once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore
{
    /// <summary>
    /// A repository on the scope's <typeparamref name="TDbContext"/>, so the queryables of one
    /// scope share one DbContext.
    /// </summary>
    public abstract class EfCoreRepository<TDbContext, TEntity> : IRepository<TEntity>, ITransientDependency
        where TDbContext : DbContext
        where TEntity : class
    {
        protected TDbContext DbContext { get; }

        protected EfCoreRepository(TDbContext dbContext)
        {
            DbContext = dbContext;
        }

        public Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate, CancellationToken cancellationToken = default)
        {
            return DbContext.Set<TEntity>().FirstOrDefaultAsync(predicate, cancellationToken);
        }

        public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate, bool includeDetails = false, CancellationToken cancellationToken = default)
        {
            return DbContext.Set<TEntity>().Where(predicate).ToListAsync(cancellationToken);
        }

        public Task<IQueryable<TEntity>> GetQueryableAsync()
        {
            return Task.FromResult<IQueryable<TEntity>>(DbContext.Set<TEntity>());
        }

        public async Task<TEntity> InsertAsync(TEntity entity, bool autoSave = true, CancellationToken cancellationToken = default)
        {
            await DbContext.Set<TEntity>().AddAsync(entity, cancellationToken).ConfigureAwait(false);
            await DbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
            return entity;
        }
    }

    /// <summary>
    /// A repository of entities keyed by <typeparamref name="TKey"/>.
    /// </summary>
    public abstract class EfCoreRepository<TDbContext, TEntity, TKey> : EfCoreRepository<TDbContext, TEntity>, IRepository<TEntity, TKey>
        where TDbContext : DbContext
        where TEntity : class
    {
        protected EfCoreRepository(TDbContext dbContext) : base(dbContext)
        {
        }
    }
}
