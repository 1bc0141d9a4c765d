namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// 订单状态
    /// </summary>
    public enum OrderStatus
    {
        /// <summary>
        /// 默认
        /// </summary>
        DefaultValue = 0,
        /// <summary>
        /// 已取消
        /// </summary>
        Cancel = 1
    }
}
