namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// VIP卡有效期长度类型
    /// </summary>
    public enum VipCardValidityPeriodType
    {
        /// <summary>
        /// 年
        /// </summary>
        Year = 0,
        /// <summary>
        /// 月
        /// </summary>
        Month = 1,
        /// <summary>
        /// 天
        /// </summary>
        Day = 2,
        /// <summary>
        /// 周
        /// </summary>
        Week = 3
    }
}
