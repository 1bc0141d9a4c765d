/*
 * Registers a setting definition provider for the module whose Define method adds no settings.
 */
using Volo.Abp.Settings;

namespace QuaviNia.XTime.SportAnalyse.Settings
{
    public class SportAnalyseSettingDefinitionProvider : SettingDefinitionProvider
    {
        public override void Define(ISettingDefinitionContext context)
        {
        }
    }
}
