/*
 * Tenant-scoped, soft-deletable VIP card for sale: each card belongs to a group and a sport within
 * a site and channel, and carries display data, two prices, a rights configuration, level,
 * category, status and a purchase limit. The constructor is internal, so only code in this
 * assembly can create cards; it routes title, synopsis, price, category and status through private
 * Set methods, four of which check their input and throw before storing it. The public Change
 * methods reuse those Set methods, so later updates obey the same rules, and each returns the card
 * itself so calls can be chained.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Enum;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;

namespace QuaviNia.XTime.SportAnalyse.VipCard
{
    /// <summary>
    /// VIP卡
    /// </summary>
    public class VipCards : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }
        /// <summary>
        /// 站点ID
        /// </summary>
        public Guid SiteId { get; internal set; }
        /// <summary>
        /// 渠道ID
        /// </summary>
        public Guid ChannelId { get; internal set; }
        /// <summary>
        /// 分组ID
        /// </summary>
        public Guid GroupId { get; set; }
        /// <summary>
        /// 运动类型Id
        /// </summary>
        public Guid SportId { get; set; }

        /// <summary>
        /// 卡片名称
        /// </summary>
        [MaxLength(200, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Title { get; internal set; }
        /// <summary>
        /// 编码
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; internal set; } = string.Empty;
        /// <summary>
        /// 图标
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string ICO { get; internal set; } = string.Empty;
        /// <summary>
        /// 摘要
        /// </summary>
        [MaxLength(500, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Synopsis { get; internal set; }
        /// <summary>
        /// 是否是默认
        /// </summary>
        public bool IsDefault { get; internal set; }
        /// <summary>
        /// 背景色
        /// 如果背景图片为空的情况下，这个属性用于生成背景图
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string BackGroundColor { get; internal set; }
        /// <summary>
        /// 背景图片
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string BackGroundImage { get; internal set; }
        /// <summary>
        /// 市场价
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal MarketPrice { get; internal set; }
        /// <summary>
        /// 价格
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal Price { get; internal set; }
        /// <summary>
        /// 购卡后权益配置
        /// </summary>
        public string RightsConfig { get; internal set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; internal set; }
        /// <summary>
        /// 卡片级别
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// 卡片类型
        /// </summary>
        public VipCardCategory Category { get; private set; }
        /// <summary>
        /// 状态
        /// </summary>
        public Status Status { get; private set; }
        /// <summary>
        /// 限购数量
        /// 0表示不限制
        /// </summary>
        public int LimitBuyCount { get; internal set; }
        /// <summary>
        /// 是否已删除
        /// </summary>
        public bool IsDeleted { get; set; }
        /// <inheritdoc/>
        protected VipCards()
        {
        }
        /// <inheritdoc/>
        internal VipCards(Guid id, Guid? tenantId, Guid siteId, Guid channelId, Guid groupId, Guid sportId, string title, string code, string iCO, string synopsis, bool isDefault, string backGroundColor, string backGroundImage, decimal marketPrice, decimal price, string rightsConfig, int sort, int level, VipCardCategory category, Status status, int limitBuyCount) : base(id)
        {
            // Plain assignments come first; if a later Set call throws, construction fails and no
            // card reaches the caller.
            TenantId = tenantId;
            SiteId = siteId;
            ChannelId = channelId;
            GroupId = groupId;
            SportId = sportId;
            // A null or empty title throws ParameterValueErrorException here, while a title made
            // only of spaces passes.
            SetTitle(title);
            // Code, ICO, the background colour and image are assigned without checks in this
            // constructor, whatever their declared MaxLength.
            Code = code;
            ICO = iCO;
            SetSynopsis(synopsis);
            IsDefault = isDefault;
            BackGroundColor = backGroundColor;
            BackGroundImage = backGroundImage;
            // MarketPrice takes any value, negative included, whereas Price goes through SetPrice:
            // 0 is accepted and -0.01 throws.
            MarketPrice = marketPrice;
            SetPrice(price);
            // RightsConfig is kept as raw text; nothing here parses it or checks its format.
            RightsConfig = rightsConfig;
            Sort = sort;
            Level = level;
            // Category and status must be declared members of their enums; a value cast from an
            // integer with no matching member throws ParameterTypeErrorException and stops
            // construction.
            SetCategory(category);
            SetStatus(status);
            // LimitBuyCount is not range-checked, so a negative number is stored as given.
            LimitBuyCount = limitBuyCount;
        }
        /// <summary>
        /// 设置状态
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        /// <exception cref="ParameterTypeErrorException"></exception>
        private VipCards SetStatus(Status status)
        {
            // Enum.IsDefined looks the value up among the declared members of Status, so any other
            // integer cast to Status fails here.
            if (!System.Enum.IsDefined(typeof(Status), status))
            {
                throw new ParameterTypeErrorException(nameof(status));
            }
            // Status is assigned only after the check passes, so a rejected value leaves the
            // previous status in place.
            Status = status;
            return this;
        }
        /// <summary>
        /// 更改状态
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public VipCards ChangeStatus(Status status)
        {
            // The setter is private, so from outside this class every status change goes through
            // the IsDefined check above.
            SetStatus(status);
            return this;
        }
        /// <summary>
        /// 设置卡片类型
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        /// <exception cref="ParameterTypeErrorException"></exception>
        private VipCards SetCategory(VipCardCategory category)
        {
            // Same rule as SetStatus, applied to VipCardCategory; a rejected category leaves the
            // current one unchanged.
            if (!System.Enum.IsDefined(typeof(VipCardCategory), category))
            {
                throw new ParameterTypeErrorException(nameof(category));
            }
            Category = category;
            return this;
        }
        /// <summary>
        /// 更改卡片类型
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public VipCards ChangeCategory(VipCardCategory category)
        {
            // SetCategory's return value is ignored and this is returned instead; both are the
            // same instance.
            SetCategory(category);
            return this;
        }
        /// <summary>
        /// 设置卡片价格
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        /// <exception cref="ParameterValueErrorException"></exception>
        private VipCards SetPrice(decimal price)
        {
            // Zero passes, so a free card is allowed; only values below zero, such as -1.00, are
            // rejected.
            if (price < 0)
            {
                throw new ParameterValueErrorException(nameof(price));
            }
            Price = price;
            return this;
        }
        /// <summary>
        /// 更改卡片价格
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public VipCards ChangePrice(decimal price)
        {
            // Outside this assembly this is the only way to change Price after creation, since its
            // setter is internal.
            SetPrice(price);
            return this;
        }
        /// <summary>
        /// 设置卡片名称
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        /// <exception cref="ParameterValueErrorException"></exception>
        private VipCards SetTitle(string title)
        {
            // IsNullOrEmpty rejects null and "" but not whitespace, so " " is accepted as a title.
            if (string.IsNullOrEmpty(title))
            {
                throw new ParameterValueErrorException(nameof(title));
            }
            Title = title;
            return this;
        }
        /// <summary>
        /// 更改卡片名称
        /// </summary>
        /// <param name="title"></param>
        /// <returns></returns>
        public VipCards ChangeTitle(string title)
        {
            // Runs the same check as construction; a rejected title throws and the existing Title
            // stays unchanged.
            SetTitle(title);
            return this;
        }
        /// <summary>
        /// 设置卡片摘要
        /// </summary>
        /// <param name="synopsis"></param>
        /// <returns></returns>
        private VipCards SetSynopsis(string synopsis)
        {
            // No validation here: null, empty or over-long text is stored as given, and the
            // MaxLength attribute is not consulted.
            Synopsis = synopsis;
            return this;
        }
        /// <summary>
        /// 更改卡片摘要
        /// </summary>
        /// <param name="synopsis"></param>
        /// <returns></returns>
        public VipCards ChangeSynopsis(string synopsis)
        {
            // Outside this assembly this is the only way to change Synopsis, since its setter is
            // internal.
            SetSynopsis(synopsis);
            return this;
        }
    }
}
