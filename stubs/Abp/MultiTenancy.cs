// Stand-in for Volo.Abp.MultiTenancy, Volo.Abp.Guids and Volo.Abp.Uow (not served by NuGet
// here): the current tenant, the Guid generator and the unit-of-work marker.
using System;
using System.Threading;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.MultiTenancy
{
    /// <summary>
    /// An entity that belongs to a tenant.
    /// </summary>
    public interface IMultiTenant
    {
        Guid? TenantId { get; }
    }

    /// <summary>
    /// The tenant of the current flow of execution.
    /// </summary>
    public interface ICurrentTenant
    {
        Guid? Id { get; }

        /// <summary>
        /// Makes <paramref name="id"/> the current tenant until the result is disposed.
        /// </summary>
        IDisposable Change(Guid? id);
    }

    /// <summary>
    /// Keeps the current tenant per asynchronous flow, shared by every instance.
    /// </summary>
    public class CurrentTenant : ICurrentTenant, ITransientDependency
    {
        private static readonly AsyncLocal<Guid?> Current = new();

        public Guid? Id => Current.Value;

        public IDisposable Change(Guid? id)
        {
            var previous = Current.Value;
            Current.Value = id;
            return new DisposeAction(() => Current.Value = previous);
        }
    }
}

namespace Volo.Abp.Guids
{
    /// <summary>
    /// Makes new Guids.
    /// </summary>
    public interface IGuidGenerator
    {
        Guid Create();
    }

    /// <summary>
    /// Makes new random Guids.
    /// </summary>
    public class SimpleGuidGenerator : IGuidGenerator, ISingletonDependency
    {
        public static SimpleGuidGenerator Instance { get; } = new();

        public Guid Create()
        {
            return Guid.NewGuid();
        }
    }
}

namespace Volo.Abp.Uow
{
    /// <summary>
    /// Marks a class or method as a unit of work; there is no unit of work here, so it only marks.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Interface)]
    public class UnitOfWorkAttribute : Attribute
    {
    }
}
