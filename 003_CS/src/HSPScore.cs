using System;

/// <summary>
/// 이 클래스는 각 랭킹에 대한 유저들의 점수 정보를 담고 있는 클래스이다. 
/// </summary>
public class HSPScore
{
    /// <summary>
    /// Handle of the native score object. Every hsp_score_* call takes it.
    /// </summary>
    private int mScoreNum;

    /// <summary>
    /// HSPScore 생성자
    /// </summary>
    /// <param name="scoreNum">네이티브 점수 객체를 가리키는 번호</param>
    public HSPScore(int scoreNum)
    {
        HSPUnityPlugin.Log("[HSPScore] HSPScore : " + scoreNum);
        mScoreNum = scoreNum;
    }

    /// <summary>
    /// HSPScore 소멸자
    /// </summary>
    ~HSPScore()
    {
        HSPUnityPlugin.Log("[HSPScore] ~HSPScore : " + mScoreNum);
        // The finalizer does not free the native score directly. It adds the handle to
        // sReleaseObjectList, from the finalizer thread, once this HSPScore is unreachable.
        HSPUnityPluginController.sReleaseObjectList.Add(mScoreNum);
    }

    /// <summary>
    /// 점수 정보를 문자열로 반환한다.
    /// </summary>
    /// <returns>문자열로 변환한 점수 정보(점수에 대한 정보를 Json형식으로 문자열로 반환, 조회된 각각의 데이터에 대한 실제 점수, 우승횟수, 순위 변동, 회원 번호, 확장 데이터 등을 포함)</returns>
    public override String ToString()
    {
        HSPUnityPlugin.Log("[HSPScore] ToString");
        return HSPUnityPluginController.hsp_score_toString(mScoreNum);
    }

    /// <summary>
    /// 해당 유저가 달성한 점수를 반환한다.
    /// </summary>
    /// <returns>유저가 달성한 점수</returns>
    public double GetScore()
    {
        HSPUnityPlugin.Log("[HSPScore] GetScore");
        // The score is read as a double, while ReportRankingScore sends scores as int, so values
        // reported through it have no fractional part.
        return HSPUnityPluginController.hsp_score_getScore(mScoreNum);
    }

    /// <summary>
    /// 해당 유저 랭킹 등수를 반환한다.
    /// </summary>
    /// <returns>유저의 랭킹 등수</returns>
    public int GetGrade()
    {
        HSPUnityPlugin.Log("[HSPScore] GetGrade");
        return HSPUnityPluginController.hsp_score_getGrade(mScoreNum);
    }

    /// <summary>
    /// 유저 랭킹 등수의 변동 폭을 반환한다.
    /// </summary>
    /// <returns>유저의 랭킹 등수의 변동폭, 하락시 - 상승시 +</returns>
    public int GetChangeGrade()
    {
        HSPUnityPlugin.Log("[HSPScore] GetChangeGrade");
        return HSPUnityPluginController.hsp_score_getChangeGrade(mScoreNum);
    }

    /// <summary>
    /// 해당 점수의 유저 회원 번호를 반환한다.
    /// HSP 회원 번호로만 제공되며 다른 서비스의 회원 번호로는 쿼리가 되지 않는다.
    /// </summary>
    /// <returns>회원 번호</returns>
    public long GetMemberNo()
    {
        HSPUnityPlugin.Log("[HSPScore] GetMemberNo");
        // This is a long, the same type QueryScores and QueryScoresAroundMemberNo take for
        // memberNo.
        return HSPUnityPluginController.hsp_score_getMemberNo(mScoreNum);
    }

    /// <summary>
    /// 점수에 추가적으로 게임에서 정의하여 저장한 데이터를 반환한다.
    /// </summary>
    /// <returns>점수에 추가적으로 정의하여 저장했을 당시의 확장 데이터</returns>
    public String GetExtraData()
    {
        HSPUnityPlugin.Log("[HSPScore] GetExtraData");
        return HSPUnityPluginController.hsp_score_getExtraData(mScoreNum);
    }
}
