/*
 * Holds one configuration string per section, play type and odds company for a tenant with soft
 * delete. It also stores an accuracy percentage and a test-result text. Config and the ids have
 * public setters. RightTotalProportion and TestResult change only through
 * ChangeRightTotalProportion and ChangeTestResult, which call the private setters.
 */
using JetBrains.Annotations;
using QuaviNia.XTime.SportAnalyse.Enum;
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using System.ComponentModel.DataAnnotations.Schema;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Site.Exceptions;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// 分组走势中的赔率配置，前端重点,大球小球分组
    /// </summary>
    public class SectionConfigs : Entity<Guid>, IMultiTenant, ISoftDelete
    {
        /// <summary>
        /// 租户Id
        /// </summary>
        public Guid? TenantId { get; set; }

        /// <summary>
        /// 站点Id
        /// </summary>
        public Guid SiteId { get; internal set; }

        /// <summary>
        /// 频道Id
        /// </summary>
        public Guid ChannelId { get; internal set; }

        /// <summary>
        /// 板块Id
        /// </summary>
        public Guid SectionId { get; set; }

        /// <summary>
        /// 玩法类型
        /// </summary>
        public PlayType Type { get; set; }

        /// <summary>
        /// 赔率公司
        /// </summary>
        public Guid CompanyId { get; set; }

        /// <summary>
        /// 配置
        /// </summary>
        public string Config { get; set; }


        /// <summary>
        /// 进球球队综合正确率
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal RightTotalProportion { get; private set; }


        /// <summary>
        /// 测试结果
        /// </summary>
        public string TestResult { get; private set; }

        public bool IsDeleted { get; set; }

        /// <summary>
        /// Local-time creation stamp taken when the instance is constructed.
        /// </summary>
        public DateTime CreateDate { get; set; } = DateTime.Now;

        #region 构造方法
        protected SectionConfigs()
        {

        }

        /// <summary>
        /// RightTotalProportion is not a parameter, so a new config starts at 0 until
        /// ChangeRightTotalProportion is called. SiteId and ChannelId also stay Guid.Empty.
        /// </summary>
        public SectionConfigs(
            Guid id,
            Guid? tenantId,
            Guid sectionId,
            PlayType type,
            Guid companyId,
            string config,
            string testResult
            ) : base(id)
        {
            TenantId = tenantId;
            SectionId = sectionId;
            Type = type;
            CompanyId = companyId;
            Config = config;
            SetTestResult(testResult);
        }

        public SectionConfigs ChangeRightTotalProportion(decimal rightTotalProportion)
        {
            SetRightTotalProportion(rightTotalProportion);
            return this;
        }
        /// <summary>
        /// Clamps to the inclusive range 0 to 100: -5 becomes 0, 130 becomes 100, and 57.25 is kept
        /// unchanged.
        /// </summary>
        private SectionConfigs SetRightTotalProportion(decimal rightTotalProportion)
        {
            if (rightTotalProportion < 0)
            {
                rightTotalProportion = 0;
            }
            else if (rightTotalProportion > 100)
            {
                rightTotalProportion = 100;
            }
            RightTotalProportion = rightTotalProportion;
            return this;
        }

        public SectionConfigs ChangeTestResult(string testResult)
        {
            SetTestResult(testResult);
            return this;
        }
        /// <summary>
        /// Stores the text unchanged, null included.
        /// </summary>
        private SectionConfigs SetTestResult(string testResult)
        {
            TestResult = testResult;
            return this;
        }
        #endregion
    }
}
