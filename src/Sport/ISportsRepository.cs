using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 体育 仓储
    /// </summary>
    public interface ISportsRepository : IRepository<Sports, Guid>
    {
    }
}
