// Stand-ins for the maker's other modules that SportAnalyseDomainModule depends on (payment,
// DouYin API, scheduled tasks, spider): empty modules.
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Wechat.Tenpay
{
    /// <summary>
    /// The payment module.
    /// </summary>
    public class TenpayDomainModule : AbpModule
    {
    }
}

namespace QuaviNia.XTime.DouYin.API
{
    /// <summary>
    /// The DouYin API module.
    /// </summary>
    public class APIDomainModule : AbpModule
    {
    }
}

namespace QuaviNia.XTime.ScheduledTask
{
    /// <summary>
    /// The scheduled task module.
    /// </summary>
    public class ScheduledTaskDomainModule : AbpModule
    {
    }
}

namespace QuaviNia.XTime.Spider
{
    /// <summary>
    /// The spider module.
    /// </summary>
    public class SpiderDomainModule : AbpModule
    {
    }
}
