namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// 比赛状态
    /// </summary>
    public enum MatcheStatus
    {
        /// <summary>
        /// 未开始
        /// </summary>
        NoStarted = 0
    }
}
