namespace QuaviNia.XTime.SportAnalyse.Enum
{
    /// <summary>
    /// 栏目类型
    /// </summary>
    public enum SectionType
    {
        /// <summary>
        /// 默认
        /// </summary>
        DefaultValue = 0
    }
}
