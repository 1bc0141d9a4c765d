namespace QuaviNia.XTime.SportAnalyse.Settings;


/// <summary>
/// Shared constant names for this module's settings group.
/// </summary>
public static class SportAnalyseSettings
{
    /// <summary>
    /// GroupName
    /// </summary>
    public const string GroupName = "SportAnalyse";
    
    /// <summary>
    /// ModuleName
    /// </summary>
    public const string ModuleName = "XTime.SportAnalyse";
}
