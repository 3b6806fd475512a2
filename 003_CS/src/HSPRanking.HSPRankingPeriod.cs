public partial class HSPRanking
{
    /// <summary>
    /// 랭킹의 리셋 시간에 대한 주기이다.
    /// </summary>
    public enum HSPRankingPeriod
    {
        HSP_RANKINGPERIOD_DAILY = 0,
        HSP_RANKINGPERIOD_WEEKLY = 1,
        HSP_RANKINGPERIOD_MONTHLY = 2,
        HSP_RANKINGPERIOD_TOTAL = 3,
        WEEK = HSP_RANKINGPERIOD_WEEKLY,
    }
}
