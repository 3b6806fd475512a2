using System;
using System.Collections.Generic;

/// <summary>
/// 이 클래스는 랭킹 관련 함수들을 제공한다. 
/// setRanking으로 유저의 랭킹 스코어를 등록하여 LCAP 랭킹 서버에 등록할 수 있으며, loadRanking으로 특정 랭킹 정보(HSPRanking)를 로딩하고 HSPRanking에 제공되는 함수로 해당 랭킹의 하위 랭킹들에 대한 점수 정보들을 요청할 수 있다.<br>
/// 또한 LCAP 웹 프로그램에서 관리되는 랭킹의 정보를 loadRankings로 받아올 수 있으며, loadRanking과 queryScores 함수를 통해 각 랭킹에 대한 정보(HSPRanking)와 다른 유저 점수 정보들(HSPScore)을 얻어올 수 있다. loadRanking은 선택된 랭킹에 대한 하위 랭킹에 대한 정보만 얻어올 수 있으므로 다른 랭크에 대한 해당 정보를 얻어올 수 있는 queryScores를 이용하여 중간 서버 전송 과정 없이 객체를 생성 받을 수 있다.<br>
/// loadRanking의 완료 핸들러에서 점수 정보를 받는 함수들을 호출하여 그 랭킹에 대한 순위별 리스트를 받아 올 수 있으며, 랭크에 대한 쿼리 기능은 두 가지 타입으로 전-후 페이징 쿼리를 수행할 수 있다. 
/// </summary>
public partial class HSPRanking
{
    /// <summary>
    /// Handle of the native ranking object. Every hsp_ranking_* call takes it, and no member of
    /// this class ever changes it after construction.
    /// </summary>
    private int mRankingNum;

    /// <summary>
    /// HSPRanking 생성자
    /// </summary>
    /// <param name="rankingNum">네이티브 랭킹 객체를 가리키는 번호</param>
    public HSPRanking(int rankingNum)
    {
        HSPUnityPlugin.Log("[HSPRanking] HSPRanking : " + rankingNum);
        mRankingNum = rankingNum;
    }

    /// <summary>
    /// HSPRanking 소멸자
    /// </summary>
    ~HSPRanking()
    {
        HSPUnityPlugin.Log("[HSPRanking] ~HSPRanking : " + mRankingNum);
        // The finalizer does not free the native object itself. It only adds the handle to
        // sReleaseObjectList, and the finalizer runs on the garbage collector's finalizer thread.
        // The handle stays usable only while this wrapper is reachable.
        HSPUnityPluginController.sReleaseObjectList.Add(mRankingNum);
    }

    /// <summary>
    /// 랭킹 정보를 문자열로 반환한다.
    /// </summary>
    /// <returns>Json형태로 문자열을 변환한 랭킹 정보(이름, 요소, 자식 랭킹, 리셋 시간의 정보를 포함하고 있다)</returns>
    public override String ToString()
    {
        HSPUnityPlugin.Log("[HSPRanking] ToString");
        // The returned JSON text comes from the native object as is; nothing here parses it.
        return HSPUnityPluginController.hsp_ranking_toString(mRankingNum);
    }

    /// <summary>
    /// 랭핑 고유의 요소를 반환한다
    /// LCAP 웹에서 설정한 요소값을 임의의 int형으로 변경하여 전달한다.
    /// setRanking으로 점수를 업로드할 때 랭킹을 업데이트 반영하기 위한 요소로 사용할 수 도 있다.
    /// </summary>
    /// <returns>각각의 랭킹을 구분하기 위한 요소(스코어 요소)</returns>
    public int GetFactor()
    {
        HSPUnityPlugin.Log("[HSPRanking] GetFactor");
        return HSPUnityPluginController.hsp_ranking_getFactor(mRankingNum);
    }

    /// <summary>
    /// LCAP 웹에서 관리되는 랭킹 정보의 랭킹 이름을 반환한다.
    /// 랭킹의 순서 또한 순서가 있다고 셋팅한 경우 LCAP 웹에서 설정한 순서대로 순서대로 정렬된다.
    /// </summary>
    /// <returns>LCAP 웹에서 설정한 랭킹 이름</returns>
    public String GetName()
    {
        HSPUnityPlugin.Log("[HSPRanking] GetName");
        return HSPUnityPluginController.hsp_ranking_getName(mRankingNum);
    }

    /// <summary>
    /// 해당하는 랭킹의 자식 랭킹 정보를 반환한다.
    /// 세부 랭킹에 대한 정보를 받아오고자 할때 위의 getFactor로 얻은 factor를 이용해 loadRanking을 호출하여 랭킹 정보를 받아와야 한다.
    /// LCAP 웹에서 설정된 리셋 주기(HSPRanking.HSPRankingPeriod 참조)에 따른 랭킹 정보의 리스트이다.
    /// </summary>
    /// <returns>자식 랭킹들에 대한 getFactor 값과 리셋 주기값(HSPRanking.HSPRankingPeriod)을 리스트로 반환한다</returns>
    public List<HSPRankingPeriod> GetPeriods()
    {
        HSPUnityPlugin.Log("[HSPRanking] GetPeriods");
        // The returned string holds a leading count, then that many period values. Each
        // GetIntValue call takes the next int from periodsString, which is passed by ref.
        string periodsString = HSPUnityPluginController.hsp_ranking_getPeriods(mRankingNum);
        List<HSPRankingPeriod> returnValue = new List<HSPRankingPeriod>();

        // If the count read is 0 or negative, the loop does not run and an empty list is returned.
        int count = 0;
        HSPUnityPlugin.GetIntValue(ref periodsString, ref count);

        for (int i = 0; i < count; i++)
        {
            int period = 0;
            HSPUnityPlugin.GetIntValue(ref periodsString, ref period);
            // Casting to the enum does no range check, so a value the enum does not define is
            // still added as is.
            returnValue.Add((HSPRankingPeriod)period);
        }
        return returnValue;
    }

    /// <summary>
    /// 해당 랭킹 정보에 대한 점수의 단위를 반환한다.
    /// </summary>
    /// <returns>LCAP 웹에서 제한 랭킹 정보에 설정하여 등록한 점수 단위</returns>
    public String GetUnit()
    {
        HSPUnityPlugin.Log("[HSPRanking] GetName");
        return HSPUnityPluginController.hsp_ranking_getUnit(mRankingNum);
    }

    /// <summary>
    /// 해당 랭킹 정보의 리셋되는 시간을 반환한다.
    /// </summary>
    /// <returns>랭킹의 리셋되는 시간</returns>
    public DateTime GetResetTime()
    {
        HSPUnityPlugin.Log("[HSPRanking] GetResetTime");
        // The native side must return exactly 14 digits in the order year, month, day, hour,
        // minute, second.
        string resetTimeStr = HSPUnityPluginController.hsp_ranking_getResetTime(mRankingNum);
        DateTime ret = new DateTime();
        // ParseExact throws FormatException if the text does not match the pattern and
        // ArgumentNullException if it is null. The null provider means the current culture, and
        // the result has DateTimeKind.Unspecified.
        ret = DateTime.ParseExact(resetTimeStr, "yyyyMMddHHmmss", null);
        return ret;
    }

    /// <summary>
    /// 하나의 게임 랭킹에 대해 설계된 모든 랭킹에 대한 기본적인 정보가 필요한 경우 사용하는 함수이며, 이렇게 얻어온 랭킹의 정보를 통해 점수 정보를 얻어오려면 최상위 랭킹 정보를 는 loadRanking 메소드를 이용한다.
    /// </summary>
    /// <param name="gameNo">개별 게임 번호, 해당 게임 번호에 대한 정보만을 반환</param>
    /// <param name="callback">해당 작업이 완료된 경우 호출되는 콜백</param>
    public static void LoadRankings(int gameNo, HSPLoadRankingsCB callback)
    {
        HSPUnityPlugin.Log("[HSPRanking] LoadRankings");
	    // A handler number is taken even when callback is null, because the native call always
	    // needs one. Only a non-null callback is put in sHandlerMap.
	    int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (callback != null) {
	        // The callback is stored before the native request that carries handlerNum is sent.
	        HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
	    }
        HSPUnityPluginController.hsp_ranking_loadRankings(gameNo, handlerNum);
    }

    /// <summary>
    /// 해당하는 랭킹의 정보를 반환한다(HSPRanking 객체)
    /// </summary>
    /// <param name="gameNo">개별 게임 번호, 해당 게임 번호에 대한 정보만을 반환</param>
    /// <param name="factor">랭킹을 구분하기 위한 요소(스코어 요소)</param>
    /// <param name="callback">해당 작업이 완료된 경우 호출되는 콜백</param>
    public static void LoadRanking(int gameNo, int factor, HSPLoadRankingCB callback)
    {
        HSPUnityPlugin.Log("[HSPRanking] LoadRanking");
	    // This is the same handler pattern as LoadRankings: take a number, map the callback if
	    // there is one, then call the native side.
	    int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (callback != null) {
	        HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
	    }
        HSPUnityPluginController.hsp_ranking_loadRanking(gameNo, factor, handlerNum);
    }

    /// <summary>
    /// 각종 랭킹에 대한 유저 점수 정보들을 리스트로 반환한다.
    /// </summary>
    /// <param name="rankingKeys">각 랭킹에 대한 Key들의 리스트</param>
    /// <param name="callback">해당 작업이 완료된 경우 호출되는 콜백</param>
    public static void QueryScores(long memberNo, int gameNo, List<HSPRankingKey> rankingKeys, HSPQueryScoresCB callback)
    {
        HSPUnityPlugin.Log("[HSPRanking] QueryScores");
	    int handlerNum = HSPUnityPluginController.getHandlerNum();
		// The callback is registered before rankingKeys is read, so a null rankingKeys throws
		// NullReferenceException only after registration.
		if (callback != null) {
	        HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
	    }
        // factorArray[i] and periodArray[i] come from the same key, so their order follows the
        // list. For example, keys (3, p0) and (5, p1) give {3, 5} and {p0, p1}. An empty list
        // sends two empty arrays.
        int[] factorArray = new int[rankingKeys.Count];
        int[] periodArray = new int[rankingKeys.Count];
        int index = 0;
        foreach (HSPRankingKey key in rankingKeys) 
        {
            factorArray[index] = key.getFactor();
            periodArray[index] = (int)key.getPeriod();
            index++;
        }
        HSPUnityPluginController.hsp_ranking_queryScores(memberNo, gameNo, factorArray, periodArray, handlerNum);
    }


    /// <summary>
    /// 해당 요소와 이에 해당하는 점수 값을 서버에 전달하여 랭킹에 반영되도록 한다.
    /// </summary>
    /// <param name="score">유저가 달성한 점수</param>
    /// <param name="factor">랭킹을 구분하기 위한 요소(스코어 요소)</param>
    /// <param name="extraData">확장 데이터</param>
    /// <param name="callback">해당 작업이 완료된 경우 호출되는 콜백</param>
    public static void ReportRankingScore(double score, int factor, String extraData, HSPReportRankingCB callback)
    {
        HSPUnityPlugin.Log("[HSPRanking] ReportRankingScore");
	    int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (callback != null) {
	        HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
	    }
        // The double score is cast to int, which truncates toward zero: 12.9 becomes 12 and -3.7
        // becomes -3. In an unchecked context, a value outside the int range gives an unspecified
        // result. extraData is passed through unchanged.
        HSPUnityPluginController.hsp_ranking_reportRankingScore((int)score, factor, extraData, handlerNum);
    }

    /// <summary>
    /// 랭킹 관계, 리셋 주기에 따른 해당 랭킹에 대한 정보를 순위별로 받아오는 쿼리를 수행한다.
    /// </summary>
    /// <param name="scope">랭킹 범위(ex : 친구들 중 랭킹), 전체 랭킹은 ALL을 대입</param>
    /// <param name="period">리셋 주기(ex : 일일 랭킹) 리셋 되지 않는 총 랭킹은 TOTAL을 대입</param>
    /// <param name="index">쿼리에 대한 시작 인덱스, 반환되는 인덱스에는 해당 인덱스의 점수가 포함</param>
    /// <param name="count">쿼리에 대한 반환할 개수</param>
    /// <param name="callback">해당 작업이 완료된 경우 호출되는 콜백</param>
    public void QueryScoresByScope(HSPRankingScope scope, HSPRankingPeriod period, int index, int count, HSPQueryScoresByScopeCB callback)
    {
        HSPUnityPlugin.Log("[HSPRanking] QueryScoresByScope");
	    int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (callback != null) {
	        HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
	    }
        // scope and period reach the native side as their underlying int values. index and count
        // are passed without any check.
        HSPUnityPluginController.hsp_ranking_queryScoresByScope(mRankingNum, (int)scope, (int)period, index, count, handlerNum);
    }

    /// <summary>
    /// 랭킹 관계, 리셋 주기에 따른 해당 랭킹에 대한 직전 리셋 시간의 정보를 순위별로 받아오는 쿼리를 수행한다.
    /// </summary>
    /// <param name="scope">랭킹 범위(ex : 친구들 중 랭킹), 전체 랭킹은 ALL을 대입</param>
    /// <param name="period">리셋 주기(ex : 일일 랭킹) 리셋 되지 않는 총 랭킹은 TOTAL을 대입</param>
    /// <param name="index">쿼리에 대한 시작 인덱스, 반환되는 인덱스에는 해당 인덱스의 점수가 포함</param>
    /// <param name="count">쿼리에 대한 반환할 개수</param>
    /// <param name="callback">해당 작업이 완료된 경우 호출되는 콜백</param>
    public void QueryPreviousScoresByScope(HSPRankingScope scope, HSPRankingPeriod period, int index, int count, HSPQueryScoresByScopeCB callback)
    {
        HSPUnityPlugin.Log("[HSPRanking] QueryPreviousScoresByScope");
	    int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (callback != null) {
	        HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
	    }
        // This takes the same arguments as QueryScoresByScope but calls the native query for the
        // previous reset period.
        HSPUnityPluginController.hsp_ranking_queryPreviousScoresByScope(mRankingNum, (int)scope, (int)period, index, count, handlerNum);
    }
    
    /// <summary>
    /// 특정 회원 번호의 점수의 앞 뒤로 일정 개수의 랭킹 목록을 쿼리하여 반환한다.
    /// </summary>
    /// <param name="memberNo">대상이되는 회원 번호</param>
    /// <param name="period">리셋 주기(ex : 일일 랭킹) 리셋 되지 않는 총 랭킹은 TOTAL을 대입</param>
    /// <param name="upCount">대상의 점수 기준 상위 순위 개수</param>
    /// <param name="downCount">대상의 점수 기준 하위 순위 개수</param>
    /// <param name="callback">해당 작업이 완료된 경우 호출되는 콜백</param>
    public void QueryScoresAroundMemberNo(long memberNo, HSPRankingPeriod period, int upCount, int downCount, HSPQueryScoresAroundMemberNoCB callback)
    {
        HSPUnityPlugin.Log("[HSPRanking] QueryScoresAroundMemberNo");
	    int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (callback != null) {
	        HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
	    }
        // upCount and downCount are passed without any check; the ranking is this object's handle,
        // not a factor.
        HSPUnityPluginController.hsp_ranking_queryScoresAroundMemberNo(mRankingNum, memberNo, (int)period, upCount, downCount, handlerNum);
    }

    /// <summary>
    /// 특정 회원 번호의 점수의 앞 뒤로 일정 개수에 해당하는 직전 리셋된 시간의 랭킹 목록을 쿼리하여 반환한다.
    /// </summary>
    /// <param name="memberNo">대상이되는 회원 번호</param>
    /// <param name="period">리셋 주기(ex : 일일 랭킹) 리셋 되지 않는 총 랭킹은 TOTAL을 대입</param>
    /// <param name="upCount">대상의 점수 기준 상위 순위 개수</param>
    /// <param name="downCount">대상의 점수 기준 하위 순위 개수</param>
    /// <param name="callback">해당 작업이 완료된 경우 호출되는 콜백</param>
    public void QueryPreviousScoresAroundMemberNo(long memberNo, HSPRankingPeriod period, int upCount, int downCount, HSPQueryScoresAroundMemberNoCB callback)
    {
        HSPUnityPlugin.Log("[HSPRanking] QueryPreviousScoresAroundMemberNo");
	    int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (callback != null) {
	        HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
	    }
        // This takes the same arguments as QueryScoresAroundMemberNo but calls the native query
        // for the previous reset period.
        HSPUnityPluginController.hsp_ranking_queryPreviousScoresAroundMemberNo(mRankingNum, memberNo, (int)period, upCount, downCount, handlerNum);
    }
}
