namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// 预测汇总来源
    /// </summary>
    public enum SummarySource
    {
        /// <summary>
        /// 默认
        /// </summary>
        DefaultValue = 0
    }
}
