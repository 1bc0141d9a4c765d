/*
 * Declares the ABP domain module for sport analysis; its DependsOn list makes ABP load and
 * configure each listed domain module, the shared sport-analysis module included, before this one,
 * and the class body adds nothing.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;
using QuaviNia.XTime.DouYin.API;
using QuaviNia.XTime.Module;
using QuaviNia.XTime.ScheduledTask;
using QuaviNia.XTime.Site;
using QuaviNia.XTime.Spider;
using QuaviNia.XTime.Wechat.Tenpay;

namespace QuaviNia.XTime.SportAnalyse
{
    [DependsOn(typeof(AbpDddDomainModule),
        typeof(SportAnalyseDomainSharedModule),
        typeof(ModuleDomainModule),
        typeof(SiteDomainModule),
        typeof(TenpayDomainModule),
        typeof(APIDomainModule),
        typeof(ScheduledTaskDomainModule),
        typeof(SpiderDomainModule))]
    public class SportAnalyseDomainModule : AbpModule
    {
    }
}
