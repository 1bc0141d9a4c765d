// Stand-in for Volo.Abp.Features, Volo.Abp.Localization, Volo.Abp.Validation and
// Volo.Abp.Settings (not served by NuGet here): feature and setting definitions.
using System;
using System.Collections.Generic;
using System.Linq;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain;
using Volo.Abp.Localization;
using Volo.Abp.Validation.StringValues;

namespace Volo.Abp.Features
{
    /// <summary>
    /// Defines features; every registered provider is run by <see cref="FeatureDefinitionManager"/>.
    /// </summary>
    public abstract class FeatureDefinitionProvider : ITransientDependency
    {
        public abstract void Define(IFeatureDefinitionContext context);
    }

    /// <summary>
    /// The feature groups the providers define.
    /// </summary>
    public interface IFeatureDefinitionContext
    {
        FeatureGroupDefinition AddGroup(string name, ILocalizableString displayName = null);

        FeatureGroupDefinition GetGroupOrNull(string name);
    }

    /// <summary>
    /// A named group of features.
    /// </summary>
    public class FeatureGroupDefinition
    {
        public string Name { get; }

        public ILocalizableString DisplayName { get; }

        public List<FeatureDefinition> Features { get; } = new();

        public FeatureGroupDefinition(string name, ILocalizableString displayName)
        {
            Name = name;
            DisplayName = displayName;
        }

        public FeatureDefinition AddFeature(string name, string defaultValue = null, ILocalizableString displayName = null, IStringValueType valueType = null)
        {
            var feature = new FeatureDefinition(name, defaultValue, displayName, valueType);
            Features.Add(feature);
            return feature;
        }
    }

    /// <summary>
    /// A feature with its default value and value type.
    /// </summary>
    public class FeatureDefinition
    {
        public string Name { get; }

        public string DefaultValue { get; }

        public ILocalizableString DisplayName { get; }

        public IStringValueType ValueType { get; }

        public FeatureDefinition(string name, string defaultValue, ILocalizableString displayName, IStringValueType valueType)
        {
            Name = name;
            DefaultValue = defaultValue;
            DisplayName = displayName;
            ValueType = valueType;
        }
    }

    /// <summary>
    /// Runs every registered <see cref="FeatureDefinitionProvider"/> once and answers the
    /// features and groups they define.
    /// </summary>
    public class FeatureDefinitionManager : IFeatureDefinitionContext, ISingletonDependency
    {
        private readonly Dictionary<string, FeatureGroupDefinition> _groups = new();
        private readonly Lazy<bool> _defined;

        public FeatureDefinitionManager(IServiceProvider serviceProvider, RegisteredTypeList registeredTypes)
        {
            _defined = new Lazy<bool>(() =>
            {
                foreach (var provider in registeredTypes.Resolve<FeatureDefinitionProvider>(serviceProvider))
                {
                    provider.Define(this);
                }
                return true;
            });
        }

        public FeatureGroupDefinition AddGroup(string name, ILocalizableString displayName = null)
        {
            if (_groups.ContainsKey(name))
            {
                throw new AbpException($"There is already an existing feature group with name: {name}");
            }
            return _groups[name] = new FeatureGroupDefinition(name, displayName);
        }

        public FeatureGroupDefinition GetGroupOrNull(string name)
        {
            return _groups.GetValueOrDefault(name);
        }

        public FeatureDefinition GetOrNull(string name)
        {
            _ = _defined.Value;
            return _groups.Values.SelectMany(g => g.Features).FirstOrDefault(f => f.Name == name);
        }
    }
}

namespace Volo.Abp.Localization
{
    /// <summary>
    /// A text to be localized.
    /// </summary>
    public interface ILocalizableString
    {
    }

    /// <summary>
    /// A name in the resource <see cref="ResourceType"/>.
    /// </summary>
    public class LocalizableString : ILocalizableString
    {
        public Type ResourceType { get; }

        public string Name { get; }

        public LocalizableString(Type resourceType, string name)
        {
            ResourceType = resourceType;
            Name = name;
        }

        public static LocalizableString Create<TResource>(string name)
        {
            return new LocalizableString(typeof(TResource), name);
        }
    }
}

namespace Volo.Abp.Validation.StringValues
{
    /// <summary>
    /// The type of a value kept as a string.
    /// </summary>
    public interface IStringValueType
    {
    }

    /// <summary>
    /// A value that is on or off.
    /// </summary>
    public class ToggleStringValueType : IStringValueType
    {
    }
}

namespace Volo.Abp.Settings
{
    /// <summary>
    /// The settings the providers define.
    /// </summary>
    public interface ISettingDefinitionContext
    {
    }

    /// <summary>
    /// Defines settings.
    /// </summary>
    public abstract class SettingDefinitionProvider : ITransientDependency
    {
        public abstract void Define(ISettingDefinitionContext context);
    }
}
