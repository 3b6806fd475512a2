using System.Collections.Generic;
public partial class HSPRanking
{
    /// <summary>
    /// HSPQueryScoresByScopeCB의 콜백
    /// </summary>
    public interface HSPQueryScoresByScopeCB
    {
        /// <summary>
        /// HSPQueryScoresByScopeCB의 콜백
        /// </summary>
        /// <param name="myScore">접속한 사용자의 점수 정보, 로그인 하지 않은경우는 생성되지 않는다.</param>
        /// <param name="scores">지정한 범위(ALL, FRIEND, GAMEMATE)와 순위 쿼리 옵션 기간(DAILY, WEEKLY, MONTHLY, TOTAL)에 해당하는 랭킹의 지정된 인덱스부터 해당 개수만큼의 순위별로 점수를 추가한 HSPScore들의 리스트</param>
        /// <param name="result">랭킹 쿼리 작업에 대한 결과</param>
        void OnScoresReceive(HSPScore myScore, List<HSPScore> scores, HSPResult result);
    }
}
