public partial class HSPRanking
{
    /// <summary>
    /// HSPLoadRankingCB의 콜백
    /// </summary>
    public interface HSPLoadRankingCB
    {
        /// <summary>
        /// HSPLoadRankingCB의 콜백
        /// </summary>
        /// <param name="ranking">랭킹에 대한 정보를 반환하는 HSPRanking 객체</param>
        /// <param name="result">랭킹 쿼리 작업에 대한 결과</param>
        void OnRankingLoad(HSPRanking ranking, HSPResult result);
    }
}
