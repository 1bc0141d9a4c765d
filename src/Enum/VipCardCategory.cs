namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// VIP卡类型
    /// </summary>
    public enum VipCardCategory
    {
        /// <summary>
        /// 默认
        /// </summary>
        DefaultValue = 0
    }
}
