namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// 玩法类型
    /// </summary>
    public enum PlayType
    {
        /// <summary>
        /// 单选
        /// </summary>
        单选 = 1,
        /// <summary>
        /// 多选
        /// </summary>
        多选 = 2,
        /// <summary>
        /// 排序
        /// </summary>
        排序 = 3
    }
}
