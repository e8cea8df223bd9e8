namespace Zalvotia.Ics.Hydrology.Localization
{
    /// <summary>
    /// Localization resource of the module; its texts are in HydrologyResource.resx beside it.
    /// </summary>
    public class HydrologyResource
    {
    }
}
