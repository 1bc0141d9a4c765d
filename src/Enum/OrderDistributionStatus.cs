namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// 分销结算状态
    /// </summary>
    public enum OrderDistributionStatus
    {
        /// <summary>
        /// 默认，不参与分销
        /// </summary>
        DefaultValue = 0,
        /// <summary>
        /// 未结算
        /// </summary>
        None = 1
    }
}
