/*
 * Setting name constants shared by the definition provider and by readers, all under the
 * Ics.Hydrology prefix.
 */
namespace Zalvotia.Ics.Hydrology.Settings
{
    public static class HydrologySettings
    {
        public const string GroupName = "Ics.Hydrology";
        public const string ViewMode = "Ics.Hydrology.ViewMode";
        public const string TemperatureVisible = "Ics.Hydrology.TemperatureVisible";

    }
}
