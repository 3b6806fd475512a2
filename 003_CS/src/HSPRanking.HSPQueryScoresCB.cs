using System.Collections.Generic;
public partial class HSPRanking
{
    /// <summary>
    /// HSPQueryScoresCB의 콜백
    /// </summary>
    public interface HSPQueryScoresCB
    {
        /// <summary>
        /// HSPQueryScoresCB의 콜백
        /// </summary>
        /// <param name="scores">각각의 랭킹에 대한 사용자 점수 정보를 요소로 갖는 HSPScore 리스트</param>
        /// <param name="result">랭킹 요청한 정보에 대한 시행 결과</param>
        void OnScoresReceive(List<HSPScore> scores, HSPResult result);
    }
}
