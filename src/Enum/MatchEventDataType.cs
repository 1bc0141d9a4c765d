namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// 比赛事件数据类型
    /// </summary>
    public enum MatchEventDataType
    {
        /// <summary>
        /// 默认
        /// </summary>
        DefaultValue = 0
    }
}
