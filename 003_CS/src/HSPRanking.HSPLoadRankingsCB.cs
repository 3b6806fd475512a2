using System.Collections.Generic;
public partial class HSPRanking
{
    /// <summary>
    /// HSPLoadRankingsCB의 콜백
    /// </summary>
    public interface HSPLoadRankingsCB
    {
        /// <summary>
        /// HSPLoadRankingsCB의 콜백
        /// </summary>
        /// <param name="rankings">각각의 랭킹에 대한 정보를 요소로 갖는 HSPRanking 리스트</param>
        /// <param name="repFactor">해당 게임이 발표 랭킹으로 등록한 랭킹의 요소값, 해당 값이 0인 경우 발표 랭킹이 설정되지 않았다</param>
        /// <param name="repPeriod">발표 랭킹의 리셋 주기</param>
        /// <param name="result">랭킹 쿼리 작업에 대한 결과</param>
        void OnRankingsLoad(List<HSPRanking> rankings, int repFactor, HSPRankingPeriod repPeriod, HSPResult result);
    }
}
