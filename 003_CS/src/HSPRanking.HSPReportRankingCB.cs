public partial class HSPRanking
{
    /// <summary>
    /// HSPReportRankingCB의 콜백
    /// </summary>
    public interface HSPReportRankingCB
    {
        /// <summary>
        /// HSPReportRankingCB의 콜백
        /// </summary>
        /// <param name="result">랭킹 요청한 정보에 대한 시행 결과</param>
        void OnRankingReport(HSPResult result);
    }
}
