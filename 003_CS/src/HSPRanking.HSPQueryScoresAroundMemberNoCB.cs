using System.Collections.Generic;
public partial class HSPRanking
{
    /// <summary>
    /// HSPQueryScoresAroundMemberNoCB의 콜백
    /// </summary>
    public interface HSPQueryScoresAroundMemberNoCB
    {
        /// <summary>
        /// HSPQueryScoresAroundMemberNoCB의 콜백
        /// </summary>
        /// <param name="scores">회원 번호에 해당하는 랭킹의 앞 뒤로 upCount, downCount 사이의 점수를 해당 랭킹의 순위별로 점수를 추가한 HSPScore들의 리스트(순위에 따라 오름차순 정렬)</param>
        /// <param name="result">랭킹 쿼리 작업에 대한 결과</param>
        void OnScoresReceive(List<HSPScore> scores, HSPResult result);
    }
}
