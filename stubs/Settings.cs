// Stand-in for the unserved ABP package Volo.Abp.Settings: definitions collected from every registered provider, read by name.
using System.Collections.Generic;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;

namespace Volo.Abp.Settings
{
    public class SettingDefinition
    {
        public string Name { get; }
        public string DefaultValue { get; }
        public LocalizableString DisplayName { get; }
        public LocalizableString Description { get; }
        public bool IsVisibleToClients { get; }
        public bool IsInherited { get; }
        public bool IsEncrypted { get; }

        public SettingDefinition(string name, string defaultValue, LocalizableString displayName, LocalizableString description,
            bool isVisibleToClients, bool isInherited, bool isEncrypted)
        {
            Name = name;
            DefaultValue = defaultValue;
            DisplayName = displayName;
            Description = description;
            IsVisibleToClients = isVisibleToClients;
            IsInherited = isInherited;
            IsEncrypted = isEncrypted;
        }
    }

    public interface ISettingDefinitionContext
    {
        void Add(params SettingDefinition[] definitions);
    }

    public interface ISettingDefinitionProvider
    {
        void Define(ISettingDefinitionContext context);
    }

    /// <summary>
    /// Registered by the module system's conventional registration when its assembly loads.
    /// </summary>
    public abstract class SettingDefinitionProvider : ISettingDefinitionProvider, ITransientDependency
    {
        public abstract void Define(ISettingDefinitionContext context);
    }

    /// <summary>
    /// Runs every registered provider once and hands definitions back by name.
    /// </summary>
    public class SettingDefinitionManager : ISettingDefinitionContext, ISingletonDependency
    {
        private readonly Dictionary<string, SettingDefinition> _definitions = new Dictionary<string, SettingDefinition>();

        /// <summary>
        /// Every provider's Define runs here, once, when the manager is constructed; ABP's own
        /// manager defers collecting definitions until the first lookup.
        /// </summary>
        public SettingDefinitionManager(IEnumerable<ISettingDefinitionProvider> providers)
        {
            foreach (var provider in providers)
            {
                provider.Define(this);
            }
        }

        public void Add(params SettingDefinition[] definitions)
        {
            foreach (var definition in definitions)
            {
                _definitions[definition.Name] = definition;
            }
        }

        public SettingDefinition GetOrNull(string name)
        {
            return _definitions.GetValueOrDefault(name);
        }
    }
}
