// Stand-in for the unserved ABP package Volo.Abp.Localization: a text key resolved through Microsoft.Extensions.Localization.
using System;
using Microsoft.Extensions.Localization;

namespace Volo.Abp.Localization
{
    public class LocalizableString
    {
        public Type ResourceType { get; private set; }

        public string Name { get; private set; }

        public static LocalizableString Create<TResource>(string name)
        {
            return new LocalizableString { ResourceType = typeof(TResource), Name = name };
        }

        /// <summary>
        /// The text of <see cref="Name"/> in the resource; the name itself where the resource lacks it.
        /// </summary>
        public LocalizedString Localize(IStringLocalizerFactory stringLocalizerFactory)
        {
            return stringLocalizerFactory.Create(ResourceType)[Name];
        }
    }
}
