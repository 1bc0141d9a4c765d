namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// 支付状态
    /// </summary>
    public enum PaymentStatus
    {
        /// <summary>
        /// 默认
        /// </summary>
        DefaultValue = 0
    }
}
