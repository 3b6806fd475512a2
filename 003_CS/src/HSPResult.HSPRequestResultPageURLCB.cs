using System;
public partial class HSPResult
{
    /// <summary>
    /// HSPRequestResultPageURLCB의 콜백
    /// </summary>
    public interface HSPRequestResultPageURLCB
    {
        /// <summary>
        /// HSPRequestResultPageURLCB의 콜백
        /// </summary>
        /// <param name="url">사용자에게 설명하기 위한 HTML 페이지 주소 또는 HTML 원본 문자열</param>
        /// <param name="result">랭킹 요청한 정보에 대한 시행 결과</param>
        void OnResultPageURLReceive(String url, HSPResult result);
    }
}
