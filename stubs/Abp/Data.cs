// Stand-in for Volo.Abp.Data (not served by NuGet here): data seeding and the data filter state.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain;

namespace Volo.Abp.Data
{
    /// <summary>
    /// What a seed run is for.
    /// </summary>
    public class DataSeedContext
    {
    }

    /// <summary>
    /// Adds seed data.
    /// </summary>
    public interface IDataSeedContributor
    {
        Task SeedAsync(DataSeedContext context);
    }

    /// <summary>
    /// Runs every seed contributor.
    /// </summary>
    public interface IDataSeeder
    {
        Task SeedAsync(DataSeedContext context);
    }

    /// <summary>
    /// Runs every registered <see cref="IDataSeedContributor"/> in turn.
    /// </summary>
    public class DataSeeder : IDataSeeder, ITransientDependency
    {
        private readonly IServiceProvider _serviceProvider;

        public DataSeeder(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        public async Task SeedAsync(DataSeedContext context)
        {
            var registeredTypes = (RegisteredTypeList)_serviceProvider.GetService(typeof(RegisteredTypeList));
            foreach (var contributor in registeredTypes.Resolve<IDataSeedContributor>(_serviceProvider))
            {
                await contributor.SeedAsync(context).ConfigureAwait(false);
            }
        }
    }

    /// <summary>
    /// Keeps which data filters are on; a filter is on until it is disabled.
    /// </summary>
    public class DataFilter : ISingletonDependency
    {
        private readonly Dictionary<Type, bool> _states = new();

        public bool IsEnabled<TFilter>() where TFilter : class
        {
            return !_states.TryGetValue(typeof(TFilter), out var enabled) || enabled;
        }

        /// <summary>
        /// Turns the filter off until the result is disposed.
        /// </summary>
        public IDisposable Disable<TFilter>() where TFilter : class
        {
            var previous = IsEnabled<TFilter>();
            _states[typeof(TFilter)] = false;
            return new DisposeAction(() => _states[typeof(TFilter)] = previous);
        }
    }
}
