using System;

/// <summary>
/// 이 클래스는 모든 핸들러 (HSPLoadRankingsCB, HSPQueryScoresCB...)의 인자로 작업의 결과에 대한 정보를 반환한다. 
/// 결과 처리시 정상 작동한 경우는 HSPResult.isSuccess()로 처리가 가능하며 문제 발생시 도메인(패킷 도메인=어떤 서버에서의 결과인가),코드(에러 코드),에러내용(에러 메시지)등을 래퍼 클래스로 받아볼 수 있다. 
/// 또한, 이 오브젝트를 기반으로 공공CIC에서 이용하는 API 내에서 사용자에게 에러에 대한 보다 정확한 이유 통지와 개선을 받을 수 있는 웹 페이지 주소를 받을 수 있다(RequestResultPageURL)
/// </summary>
public partial class HSPResult
{
    /// <summary>
    /// Handle of the native result object. Every hsp_result_* call takes it.
    /// </summary>
    private int mResultNum;

    /// <summary>
    /// HSPResult 생성자
    /// </summary>
    /// <param name="resultNum">네이티브 결과 객체를 가리키는 번호</param>
    public HSPResult(int resultNum)
    {
        HSPUnityPlugin.Log("[HSPResult] HSPResult : " + resultNum);
        mResultNum = resultNum;
    }

    /// <summary>
    /// HSPResult 소멸자
    /// </summary>
    ~HSPResult()
    {
        HSPUnityPlugin.Log("[HSPResult] ~HSPResult : " + mResultNum);
        // The finalizer only adds the handle to sReleaseObjectList. It runs on the finalizer
        // thread once nothing refers to this HSPResult.
        HSPUnityPluginController.sReleaseObjectList.Add(mResultNum);
    }

    /// <summary>
    /// 결과에 대한 정보를 문자열로 반환한다.
    /// </summary>
    /// <returns>도메인, 코드, 디테일을 포함하고 있는 Json형태의 문자열</returns>
    public override String ToString()
    {
        HSPUnityPlugin.Log("[HSPResult] ToString");
        return HSPUnityPluginController.hsp_result_toString(mResultNum);
    }

    /// <summary>
    /// 패킷 도메인(어떠한 서버로부터 받아온 결과인가)에 대한 결과를 반환한다. 아래에 해당하는 상수들을 반환하며 주로 서비스들의 이름으로 정해져있다.
    /// </summary>
    /// <returns>결과가 발생한 패킷 도메인에 대한 정보</returns>
    public String GetDomain()
    {
        HSPUnityPlugin.Log("[HSPResult] GetDomain");
        return HSPUnityPluginController.hsp_result_getDomain(mResultNum);
    }

    /// <summary>
    /// 하위의 요소로 정의된고 있는 에러코드에 대한 정보를 반환한다.(HSPResult.HSPResultCode 참조)
    /// </summary>
    /// <returns>패킷 결과에 대한 코드(실패한 경우 에러 코드, 성공한 경우 성공에 대한 코드)</returns>
    public int GetCode()
    {
        HSPUnityPlugin.Log("[HSPResult] GetCode");
        return HSPUnityPluginController.hsp_result_getCode(mResultNum);
    }

    /// <summary>
    /// SDK 내부에서 처리 과정에서 실패한 경우 실패에 대한 디테일을 설명한다. 
    /// 실패에 대한 디테일에 대해 프로그램상에 표시(화면 또는 메시지)의 필요성이 있다면 이 에러 설명(Detail)을 표시한다. 
    /// 또한, DetailURL을 얻을 수 있는 함수이며 개발자는 표시 여부에 대해 결정한다.
    /// </summary>
    /// <returns>결과에 대한 디테일</returns>
    public String GetDetail()
    {
        HSPUnityPlugin.Log("[HSPResult] GetDetail");
        return HSPUnityPluginController.hsp_result_getDetail(mResultNum);
    }

    /// <summary>
    /// 패킷의 결과가 성공한 경우 true 성공 여부에 대해 실패 한 경우 false를 반환한다.
    /// </summary>
    /// <returns>패킷의 결과에 대한 성공 여부</returns>
    public bool IsSuccess()
    {
        HSPUnityPlugin.Log("[HSPResult] IsSuccess");
        // Success is reported by the native side directly, not worked out from GetCode() here.
        return HSPUnityPluginController.hsp_result_isSuccess(mResultNum);
}

    /// <summary>
    /// HSPResult 객체에 대한 결과 내용이 실패일 경우 사용자에게 보여지는 상세 내용이 HTML 형식으로 된 UI 페이지 URL을 얻기 위한 함수이며 해당 사용자에게 어떠한 설명이 표시됐는지 확인 등 제작된 UI 페이지 및 UI 내용에 따라 사용자에게 결과에 대한 정보를 제공할 필요 등이 있는 경우 사용하는 함수이다.
    /// </summary>
    /// <param name="callback">해당 작업이 완료된 경우 호출되는 콜백</param>
    public void RequestResultPageURL(HSPRequestResultPageURLCB callback)
    {
        HSPUnityPlugin.Log("[HSPResult] RequestResultPageURL");
	    // A handler number is always taken. Only a non-null callback is stored, and it is stored
	    // before the native request is sent.
	    int handlerNum = HSPUnityPluginController.getHandlerNum();
		if (callback != null) {
	        HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
	    }
        HSPUnityPluginController.hsp_result_requestResultPageURL(mResultNum, handlerNum);
    }
}
