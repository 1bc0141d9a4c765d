namespace QuaviNia.XTime.SportAnalyse.Localization
{
    /// <summary>
    /// The module's localization resource.
    /// </summary>
    public class SportAnalyseResource
    {
    }
}
