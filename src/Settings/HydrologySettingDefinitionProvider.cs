/*
 * Registers the module's two settings with ABP, each with a default value and a localized display
 * name and description.
 */
using Zalvotia.Ics.Hydrology.Localization;
using Volo.Abp.Settings;

namespace Zalvotia.Ics.Hydrology.Settings
{
    public class HydrologySettingDefinitionProvider: SettingDefinitionProvider
    {
        public override void Define(ISettingDefinitionContext context)
        {
            // Default is "0". The three flags mean visible to clients, inherited from higher
            // levels, and not encrypted.
            context.Add(
               new SettingDefinition(HydrologySettings.ViewMode,
                    "0",
                    L("HydrologyViewModeDisplayName"),
                    L("HydrologyViewModeDescription"),
                    true,
                    true,
                    false
                )
            );

            // The default is false.ToString(), which gives "False". Setting values are strings, so
            // readers must parse it back.
            context.Add(
                new SettingDefinition(HydrologySettings.TemperatureVisible,
                    false.ToString(),
                    L("DisplayName:TemperatureVisible"),
                    L("Description:TemperatureVisible"),
                    true,
                    true,
                    false
                )
            );


        }

        /// <summary>
        /// Builds a localizable string from HydrologyResource for the given key.
        /// </summary>
        private static Volo.Abp.Localization.LocalizableString L(string name)
        {
            return Volo.Abp.Localization.LocalizableString.Create<HydrologyResource>(name);
        }
    }
}
