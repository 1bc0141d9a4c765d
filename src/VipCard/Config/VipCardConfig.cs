using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using QuaviNia.XTime.SportAnalyse.Enum;

namespace QuaviNia.XTime.SportAnalyse.VipCard.Config
{
    /// <summary>
    /// 会员权益配置、会员配置值对象
    /// </summary>
    public class VipCardConfig
    {
        /// <summary>
        /// 时长
        /// </summary>
        public VipCardConfigValidityPeriod ValidityPeriod { get; set; }
        /// <summary>
        /// 可预约玩法类型
        /// </summary>
        public List<PlayType> PlayTypes { get; set; }
        /// <summary>
        /// 促销活动列表
        /// </summary>
        public List<VipCardConfigPromotion> Promotions { get; set; }
        /// <summary>
        /// 分销权益配置
        /// </summary>
        public VipCardConfigDistribution Distribution { get; set; }
    }

    /// <summary>
    /// 有效期
    /// </summary>
    public class VipCardConfigValidityPeriod
    {
        /// <summary>
        /// 时长
        /// </summary>
        public VipCardValidityPeriodType Type { get; set; }
        /// <summary>
        /// 时长
        /// </summary>
        public int Value { get; set; }
    }

    /// <summary>
    /// 促销活动列表
    /// </summary>
    public class VipCardConfigPromotion
    {
        /// <summary>
        /// 活动名称
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; set; }

        /// <summary>
        /// 会员名称
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string VipCardTitle { get; set; }

        /// <summary>
        /// 会员简介
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string VipCardSynopsis { get; set; }

        /// <summary>
        /// 活动价格
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal Price { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// 活动生效开始时间
        /// </summary>
        public System.DateTime StartDate { get; set; }

        /// <summary>
        /// 活动失效结束时间
        /// </summary>
        public System.DateTime EndDate { get; set; }

        /// <summary>
        /// 限购次数
        /// </summary>
        public int LimitBuyCount { get; set; }

        /// <summary>
        /// 促销有效期——长度类型(年/月/天/周)
        /// </summary>
        public VipCardValidityPeriodType ValidityPeriodType { get; set; }

        /// <summary>
        /// 促销有效期——长度数值（按 ValidityPeriodType 单位）
        /// </summary>
        public int ValidityPeriodValue { get; set; }

        /// <summary>
        /// 促销优惠码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; set; } = string.Empty;

        /// <summary>
        /// 会员简介LOGO
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string VipCardICO { get; set; } = string.Empty;
    }

    /// <summary>
    /// 会员分销权益
    /// </summary>
    public class VipCardConfigDistribution
    {
        /// <summary>
        /// 是否开启分销
        /// </summary>
        public bool IsDistribution { get; set; }

        /// <summary>
        /// 起始时间
        /// </summary>
        public System.DateTime StartDate { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public System.DateTime EndDate { get; set; }

        /// <summary>
        /// 分销配置
        /// </summary>
        public List<VipCardConfigDistributionConfig> Configs { get; set; }
    }

    /// <summary>
    /// 分销配置
    /// </summary>
    public class VipCardConfigDistributionConfig
    {
        /// <summary>
        /// 层级
        /// </summary>
        public int Layer { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public DistributionProportionType Type { get; set; }
        /// <summary>
        /// 数值
        /// </summary>
        public int Value { get; set; }
    }
}
