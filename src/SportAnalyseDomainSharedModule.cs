using Volo.Abp.Modularity;

namespace QuaviNia.XTime.SportAnalyse
{
    /// <summary>
    /// The module's shared part: its enums, localization resource and exceptions.
    /// </summary>
    public class SportAnalyseDomainSharedModule : AbpModule
    {
    }
}
