using System;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 赔率公司 仓储
    /// </summary>
    public interface ICompaniesRepository : IRepository<Companies, Guid>
    {
    }
}
