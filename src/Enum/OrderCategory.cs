namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// 订单类别
    /// </summary>
    public enum OrderCategory
    {
        /// <summary>
        /// 默认
        /// </summary>
        DefaultValue = 0,
        /// <summary>
        /// VIP卡
        /// </summary>
        VipCard = 1
    }
}
