/*
 * Declares the XTime.SportAnalyse toggle feature, switched on by default, inside a shared feature
 * group named Module.
 */
using Volo.Abp.Features;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;
using QuaviNia.XTime.SportAnalyse.Localization;

namespace QuaviNia.XTime.SportAnalyse.Settings
{
    class FeaturesDefinitionProvider : FeatureDefinitionProvider
    {
        public override void Define(IFeatureDefinitionContext context)
        {
            // Another provider may already have added the Module group, so it is reused when
            // present. It is created with its localized display name only when absent, and in both
            // branches the same feature is added to it.
            var module = context.GetGroupOrNull("Module");

            if (module == null)
            {
                module = context.AddGroup("Module", LocalizableString.Create<SportAnalyseResource>("XTime.Module"));

                module.AddFeature("XTime.SportAnalyse", "true", LocalizableString.Create<SportAnalyseResource>("XTime.SportAnalyse"), valueType: new ToggleStringValueType());
            }
            else
            {
                module.AddFeature("XTime.SportAnalyse", "true", LocalizableString.Create<SportAnalyseResource>("XTime.SportAnalyse"), valueType: new ToggleStringValueType());
            }
        }
    }
}
