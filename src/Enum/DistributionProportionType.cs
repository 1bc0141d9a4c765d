namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// 分销比例类型
    /// </summary>
    public enum DistributionProportionType
    {
        /// <summary>
        /// 默认
        /// </summary>
        DefaultValue = 0
    }
}
