/*
 * Models one match for a tenant: its site, channel, sport and round, the two teams and venue, and
 * scores for full time, half time and overtime. It also holds card and corner counts, rank texts,
 * index values, status, play numbers and JSON-text extras. The internal constructor assigns the
 * ownership Guids and Code directly and passes the other values through the internal Set methods,
 * most of which store as given. Only SetStatus validates, and SetResult, SetPlayNo and SetMoreInfo
 * replace null or empty input with a JSON placeholder. Each setter returns the instance, so edits
 * can be chained.
 */
using System;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using QuaviNia.XTime.Site.Exceptions;
using QuaviNia.XTime.SportAnalyse.Enum;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QuaviNia.XTime.SportAnalyse.Sport
{
    /// <summary>
    /// ISoftDelete and IMultiTenant bring in the IsDeleted and TenantId members. The constructor
    /// does not assign TenantId, SectionId, SubSectionId or SeasonId, so these stay null or
    /// Guid.Empty until set through their setters.
    /// </summary>
    public class Matches : Entity<Guid>, IMultiTenant, ISoftDelete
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
        /// 体育项目Id
        /// </summary>
        public Guid SportId { get; internal set; }

        /// <summary>
        /// 场馆Id
        /// </summary>
        public Guid? VenueId { get; private set; }

        /// <summary>
        /// 主队
        /// </summary>
        public Guid HomeTeamId { get; internal set; }

        /// <summary>
        /// 客队
        /// </summary>
        public Guid VisitingTeamId { get; internal set; }

        /// <summary>
        /// 比赛时间
        /// </summary>
        public long StartDate { get; private set; }

        /// <summary>
        /// 主队得分
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal HomeTeamScore { get; private set; }

        /// <summary>
        /// 客队得分
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal VisitingTeamScore { get; private set; }

        /// <summary>
        /// 主队半场得分
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal HomeTeamHalfScore { get; private set; }

        /// <summary>
        /// 客队半场得分
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal VisitingTeamHalfScore { get; private set; }

        /// <summary>
        /// 主队加时赛得分
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal HomeTeamOvertimeScore { get; private set; }

        /// <summary>
        /// 客队加时赛得分
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal VisitingTeamOvertimeScore { get; private set; }

        /// <summary>
        /// 主队红卡
        /// </summary>
        public int HomeTeamRedCard { get; private set; }

        /// <summary>
        /// 客队红卡
        /// </summary>
        public int VisitingTeamRedCard { get; private set; }

        /// <summary>
        /// 主队黄卡
        /// </summary>
        public int HomeTeamYellowCard { get; private set; }

        /// <summary>
        /// 客队黄卡
        /// </summary>
        public int VisitingTeamYellowCard { get; private set; }

        /// <summary>
        /// 主队排名
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string HomeTeamRank { get; private set; }

        /// <summary>
        /// 客队排名
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string VisitingTeamRank { get; private set; }

        /// <summary>
        /// 赛事中立
        /// </summary>
        public bool IsWalking { get; private set; }

        /// <summary>
        /// 初始指数
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal InitialIndex { get; private set; }

        /// <summary>
        /// 开球
        /// </summary>
        public int KickOff { get; private set; }

        /// <summary>
        /// 主队角球
        /// </summary>
        public int HomeTeamCornerKick { get; private set; }

        /// <summary>
        /// 客队角球
        /// </summary>
        public int GuestTeamCornerKick { get; private set; }

        /// <summary>
        /// 点球
        /// </summary>
        public int Penalty { get; private set; }
        /// <summary>
        /// 骰子点
        /// </summary>
        public int WinningTeam { get; private set; }

        /// <summary>
        /// 比赛时长
        /// </summary>
        public string Duration { get; private set; }

        /// <summary>
        /// 大小球
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal SizesBalls { get; private set; }

        /// <summary>
        /// 状态
        /// </summary>
        public MatcheStatus Status { get; private set; }

        /// <summary>
        /// 场次
        /// </summary>
        public string PlayNo { get; private set; }

        /// <summary>
        /// 板块Id
        /// </summary>
        public Guid SectionId { get; internal set; }

        /// <summary>
        /// 组Id
        /// </summary>
        public Guid? SubSectionId { get; internal set; }

        /// <summary>
        /// 赛季Id
        /// </summary>
        public Guid SeasonId { get; internal set; }

        /// <summary>
        /// 轮次Id
        /// </summary>
        public Guid RoundId { get; internal set; }

        /// <summary>
        /// 赛果
        /// </summary>
        public string Result { get; private set; }

        /// <summary>
        /// 可信指数
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal ConfidenceIndex { get; private set; }

        /// <summary>
        /// 是否竞足
        /// </summary>
        public bool IsJingZu { get; private set; }

        /// <summary>
        /// 是否北单
        /// </summary>
        public bool IsBeiDan { get; private set; }

        /// <summary>
        /// 是否串足
        /// </summary>
        public bool IsChuanZu { get; private set; }

        /// <summary>
        /// 更多信息 药面等, json格式[{}]
        /// </summary>
        public string MoreInfo { get; private set; }

        /// <summary>
        /// 标识
        /// </summary>
        [MaxLength(50, ErrorMessage = "{0}长度不能超过{1}。")]
        public string Code { get; internal set; } = string.Empty;


        /// <summary>
        /// Soft-delete flag. It starts false, and no Set method here changes it.
        /// </summary>
        public bool IsDeleted { get; set; }

        #region 构造方法

        /// <summary>
        /// Protected parameterless constructor that skips every Set method. Result, PlayNo and
        /// MoreInfo stay null instead of getting their placeholders, and Code keeps string.Empty.
        /// </summary>
        protected Matches() { }

        internal Matches(
               Guid id,

               Guid siteId,
               Guid channelId,
               Guid sportId,
               Guid? venueId,

               Guid homeTeamId,
               Guid visitingTeamId,

               string code,
               long startDate,
               decimal homeTeamScore,
               decimal visitingTeamScore,
               decimal homeTeamHalfScore,
               decimal visitingTeamHalfScore,
               decimal homeTeamOvertimeScore,
               decimal visitingTeamOvertimeScore,
               int homeTeamRedCard,
               int visitingTeamRedCard,
               int homeTeamYellowCard,
               int visitingTeamYellowCard,
               string homeTeamRank,
               string visitingTeamRank,
               bool isWalking,
               decimal initialIndex,
               int kickOff,
               int homeTeamCornerKick,
               int guestTeamCornerKick,
               int penalty,
               int winningTeam,
               string duration,
               decimal sizesBalls,
               MatcheStatus status,
               string playNo,
               Guid roundId,
               string result,
               decimal confidenceIndex,
               bool isJingZu,
               bool isBeiDan,
               bool isChuanZu,
               string moreInfo
            ) : base(id)
        {
            // SiteId, ChannelId and SportId are assigned directly with no check, so Guid.Empty is
            // accepted.
            this.SiteId = siteId;
            this.ChannelId = channelId;
            this.SportId = sportId;

            // VenueId is a Guid? and SetVenueId stores it unchanged, null included.
            SetVenueId(venueId);
            SetHomeTeamId(homeTeamId);
            SetVisitingTeamId(visitingTeamId);
            // Code has no setter method and is assigned directly. A null code replaces the
            // string.Empty initializer.
            this.Code = code;
            // StartDate is a long passed straight through. Its unit and epoch are set by the
            // caller, not derived here.
            SetStartDate(startDate);
            // The score setters accept any decimal, including negatives. Their decimal(18,2)
            // columns keep two decimal places.
            SetHomeTeamScore(homeTeamScore);
            SetVisitingTeamScore(visitingTeamScore);
            SetHomeTeamHalfScore(homeTeamHalfScore);
            SetVisitingTeamHalfScore(visitingTeamHalfScore);
            SetHomeTeamOvertimeScore(homeTeamOvertimeScore);
            SetVisitingTeamOvertimeScore(visitingTeamOvertimeScore);
            SetHomeTeamRedCard(homeTeamRedCard);
            SetVisitingTeamRedCard(visitingTeamRedCard);
            SetHomeTeamYellowCard(homeTeamYellowCard);
            SetVisitingTeamYellowCard(visitingTeamYellowCard);
            // SetHomeTeamRank and SetVisitingTeamRank store the text unchanged and do not check it
            // against the MaxLength(50) annotation.
            SetHomeTeamRank(homeTeamRank);
            SetVisitingTeamRank(visitingTeamRank);
            SetIsWalking(isWalking);
            SetInitialIndex(initialIndex);
            SetKickOff(kickOff);
            SetHomeTeamCornerKick(homeTeamCornerKick);
            SetGuestTeamCornerKick(guestTeamCornerKick);
            SetPenalty(penalty);
            SetWinningTeam(winningTeam);
            SetDuration(duration);
            SetSizesBalls(sizesBalls);
            // SetStatus is the only call in this constructor that can throw. An undefined
            // MatcheStatus value raises ParameterTypeErrorException and stops construction.
            SetStatus(status);
            // SetPlayNo, SetResult and SetMoreInfo replace null or empty text with "[]", "[]" and
            // "{}". A match built by this constructor therefore starts with non-null values in
            // those three properties.
            SetPlayNo(playNo);
            // RoundId has no Set method and is assigned directly.
            this.RoundId = roundId;
            SetResult(result);
            SetConfidenceIndex(confidenceIndex);
            SetIsJingZu(isJingZu);
            SetIsBeiDan(isBeiDan);
            SetIsChuanZu(isChuanZu);
            SetMoreInfo(moreInfo);
        }

        #endregion


        #region 设置属性方法
        /// <summary>
        /// Stores the nullable venue reference as given.
        /// </summary>
        internal Matches SetVenueId(Guid? venueId)
        {
            VenueId = venueId;
            return this;
        }

        /// <summary>
        /// The team ids are stored without comparing home against visiting, so both may be equal or
        /// Guid.Empty.
        /// </summary>
        internal Matches SetHomeTeamId(Guid homeTeamId)
        {
            this.HomeTeamId = homeTeamId;
            return this;
        }

        internal Matches SetVisitingTeamId(Guid visitingTeamId)
        {
            this.VisitingTeamId = visitingTeamId;
            return this;
        }

        internal Matches SetHomeTeamScore(decimal homeTeamScore)
        {
            HomeTeamScore = homeTeamScore;
            return this;
        }

        internal Matches SetVisitingTeamScore(decimal visitingTeamScore)
        {
            VisitingTeamScore = visitingTeamScore;
            return this;
        }
        internal Matches SetHomeTeamHalfScore(decimal homeTeamHalfScore)
        {
            HomeTeamHalfScore = homeTeamHalfScore;
            return this;
        }

        internal Matches SetVisitingTeamHalfScore(decimal visitingTeamHalfScore)
        {
            VisitingTeamHalfScore = visitingTeamHalfScore;
            return this;
        }

        internal Matches SetHomeTeamOvertimeScore(decimal homeTeamOvertimeScore)
        {
            HomeTeamOvertimeScore = homeTeamOvertimeScore;
            return this;
        }

        internal Matches SetVisitingTeamOvertimeScore(decimal visitingTeamOvertimeScore)
        {
            VisitingTeamOvertimeScore = visitingTeamOvertimeScore;
            return this;
        }
        /// <summary>
        /// The card counts accept any int, negatives included, and are not tied to the score
        /// fields.
        /// </summary>
        internal Matches SetHomeTeamRedCard(int homeTeamRedCard)
        {
            HomeTeamRedCard = homeTeamRedCard;
            return this;
        }

        internal Matches SetVisitingTeamRedCard(int visitingTeamRedCard)
        {
            VisitingTeamRedCard = visitingTeamRedCard;
            return this;
        }

        internal Matches SetHomeTeamYellowCard(int homeTeamYellowCard)
        {
            HomeTeamYellowCard = homeTeamYellowCard;
            return this;
        }

        internal Matches SetVisitingTeamYellowCard(int visitingTeamYellowCard)
        {
            VisitingTeamYellowCard = visitingTeamYellowCard;
            return this;
        }

        internal Matches SetHomeTeamRank(string homeTeamRank)
        {
            HomeTeamRank = homeTeamRank;
            return this;
        }

        internal Matches SetVisitingTeamRank(string visitingTeamRank)
        {
            VisitingTeamRank = visitingTeamRank;
            return this;
        }

        internal Matches SetIsWalking(bool isWalking)
        {
            this.IsWalking = isWalking;
            return this;
        }

        /// <summary>
        /// InitialIndex and SizesBalls are stored as given. Their column type keeps two decimal
        /// places.
        /// </summary>
        internal Matches SetInitialIndex(decimal initialIndex)
        {
            InitialIndex = initialIndex;
            return this;
        }

        internal Matches SetKickOff(int kickOff)
        {
            this.KickOff = kickOff;
            return this;
        }

        internal Matches SetHomeTeamCornerKick(int homeTeamCornerKick)
        {
            HomeTeamCornerKick = homeTeamCornerKick;
            return this;
        }

        internal Matches SetGuestTeamCornerKick(int guestTeamCornerKick)
        {
            GuestTeamCornerKick = guestTeamCornerKick;
            return this;
        }
        internal Matches SetPenalty(int penalty)
        {
            this.Penalty = penalty;
            return this;
        }
        /// <summary>
        /// WinningTeam accepts any int and is not related to HomeTeamId or VisitingTeamId.
        /// </summary>
        internal Matches SetWinningTeam(int winningTeam)
        {
            this.WinningTeam = winningTeam;
            return this;
        }

        /// <summary>
        /// Duration is free text stored unchanged; null is allowed.
        /// </summary>
        internal Matches SetDuration(string duration)
        {
            Duration = duration;
            return this;
        }

        internal Matches SetSizesBalls(decimal sizesBalls)
        {
            SizesBalls = sizesBalls;
            return this;
        }

        /// <summary>
        /// ConfidenceIndex is not clamped, unlike SectionConfigs.SetRightTotalProportion, so values
        /// outside 0 to 100 are kept.
        /// </summary>
        internal Matches SetConfidenceIndex(decimal confidenceIndex)
        {
            this.ConfidenceIndex = confidenceIndex;
            return this;
        }

        /// <summary>
        /// IsJingZu, IsBeiDan and IsChuanZu are separate booleans; setting one does not change the
        /// others.
        /// </summary>
        internal Matches SetIsJingZu(bool isJingZu)
        {
            IsJingZu = isJingZu;
            return this;
        }

        internal Matches SetIsBeiDan(bool isBeiDan)
        {
            IsBeiDan = isBeiDan;
            return this;
        }

        internal Matches SetIsChuanZu(bool isChuanZu)
        {
            IsChuanZu = isChuanZu;
            return this;
        }

        internal Matches SetStatus(MatcheStatus status)
        {
            // Enum.IsDefined checks the value against the declared MatcheStatus members. For
            // example, an int cast that matches none fails, the exception names the status
            // parameter, and Status keeps its previous value.
            var x = System.Enum.IsDefined(typeof(MatcheStatus), status);
            if (!x)
            {
                throw new ParameterTypeErrorException(nameof(status));
            }
            this.Status = status;
            return this;
        }

        /// <summary>
        /// Plain overwrite, with no check against the current time or against Status.
        /// </summary>
        internal Matches SetStartDate(long startDate)
        {
            this.StartDate = startDate;
            return this;
        }

        internal Matches SetResult(string result)
        {
            // string.IsNullOrEmpty treats null and "" alike, so both become the empty JSON array
            // text "[]". Whitespace such as " " counts as not empty and is stored as is.
            if (string.IsNullOrEmpty(result))
            {
                result = "[]";
            }
            this.Result = result;
            return this;
        }

        internal Matches SetMoreInfo(string moreInfo)
        {
            // Null or empty input becomes "{}", the empty JSON object text. Whitespace-only input
            // is kept.
            if (string.IsNullOrEmpty(moreInfo))
            {
                moreInfo = "{}";
            }
            this.MoreInfo = moreInfo;
            return this;
        }

        internal Matches SetPlayNo(string playNo)
        {
            // Same rule as SetResult: null or "" becomes "[]", and anything else is stored
            // unchanged.
            if (string.IsNullOrEmpty(playNo))
            {
                playNo = "[]";
            }
            this.PlayNo = playNo;
            return this;
        }
        #endregion
    }
}
