// Stand-in for the maker's Site module (QuaviNia.XTime.Site, not served by NuGet): the shared
// status enum, the business exceptions and the channels this module reads.
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.EntityFrameworkCore;

namespace QuaviNia.XTime.Enum
{
    /// <summary>
    /// 状态
    /// </summary>
    public enum Status
    {
        Nomarl = 0,
        Enabled = 1
    }
}

namespace QuaviNia.XTime.Site
{
    /// <summary>
    /// The Site module.
    /// </summary>
    public class SiteDomainModule : AbpModule
    {
    }
}

namespace QuaviNia.XTime.Site.Site
{
    /// <summary>
    /// A channel of a site.
    /// </summary>
    public class Channels : Entity<Guid>, IMultiTenant
    {
        public Guid? TenantId { get; set; }

        public Guid SiteId { get; set; }

        protected Channels()
        {
        }

        public Channels(Guid id, Guid? tenantId, Guid siteId) : base(id)
        {
            TenantId = tenantId;
            SiteId = siteId;
        }
    }

    /// <summary>
    /// The channels.
    /// </summary>
    public interface IChannelsRepository : IRepository<Channels, Guid>
    {
    }

    /// <summary>
    /// The channels, stored on <see cref="XTimeStubsDbContext"/>.
    /// </summary>
    public class EfCoreChannelsRepository : EfCoreRepository<XTimeStubsDbContext, Channels, Guid>, IChannelsRepository
    {
        public EfCoreChannelsRepository(XTimeStubsDbContext dbContext) : base(dbContext)
        {
        }
    }
}

namespace QuaviNia.XTime.Site.Exceptions
{
    /// <summary>
    /// A parameter of the wrong type.
    /// </summary>
    public class ParameterTypeErrorException : BusinessException
    {
        public ParameterTypeErrorException(string name) : base("XTime:ParameterTypeError", name)
        {
        }
    }

    /// <summary>
    /// A parameter with a wrong value.
    /// </summary>
    public class ParameterValueErrorException : BusinessException
    {
        public ParameterValueErrorException(string name) : base("XTime:ParameterValueError", name)
        {
        }
    }

    /// <summary>
    /// Data that does not exist.
    /// </summary>
    public class DataNotExistsErrorException : BusinessException
    {
        public DataNotExistsErrorException(string name) : base("XTime:DataNotExistsError", name)
        {
        }
    }

    /// <summary>
    /// A code that is taken.
    /// </summary>
    public class CodeAlreadyExistsErrorException : BusinessException
    {
        public CodeAlreadyExistsErrorException(string code) : base("XTime:CodeAlreadyExistsError", code)
        {
        }
    }

    /// <summary>
    /// Data that exists already.
    /// </summary>
    public class DataAlreadyExistsErrorException : BusinessException
    {
        public DataAlreadyExistsErrorException(string name) : base("XTime:DataAlreadyExistsError", name)
        {
        }
    }
}
