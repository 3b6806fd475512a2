public partial class HSPRanking
{
    /// <summary>
    /// 랭킹의 범위 대상에 대한 선택지이다.
    /// </summary>
    public enum HSPRankingScope
    {
        HSP_RANKINGSCOPE_ALL = 0,
        HSP_RANKINGSCOPE_FRIEND = 1,
        HSP_RANKINGSCOPE_GAMEMATE = 2,
        FRIENDS = HSP_RANKINGSCOPE_FRIEND,
    }
}
