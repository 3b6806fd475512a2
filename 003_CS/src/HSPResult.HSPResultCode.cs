 public partial class HSPResult
{
    /// <summary>
    /// These are plain int constants, meant to be compared with HSPResult.GetCode(). The values are
    /// not unique: HSP_RESULT_CODE_SUCCESS and HSP_RESULT_CODE_STORAGE_SUCCESS are both 0, and
    /// HSP_RESULT_CODE_ME2DAY_CREATEPOSTFAILED and HSP_RESULT_CODE_UILAUNCHER_ are both 268500997.
    /// A C# switch cannot use both constants of a pair as case labels, and a matching code alone
    /// cannot tell which name of a pair it stands for. The numbering is not contiguous either: 4108
    /// is followed by 61440, and 524297 by 524304. Code that indexes a table by these values has to
    /// handle the gaps. Because they are const, their values are copied into any assembly that uses
    /// them at compile time, so changing a value here does not change an already built caller.
    /// </summary>
    public class HSPResultCode
    {
        /// <summary>
        /// 서버 쿼리에 성공한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SUCCESS = 0;

        /// <summary>
        /// 서버 쿼리에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_ERROR = 1;

        /// <summary>
        /// 인터넷 연결이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_CONNECTION_FAIL = 4097;

        /// <summary>
        /// 타임아웃된 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_TIMEOUT = 4098;

        /// <summary>
        /// 파라미터가 잘못된 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INVALID_PARAMETER = 4099;

        /// <summary>
        /// 메모리가 부족한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_NOT_ENOUGH_MEMORY = 4100;

        /// <summary>
        /// 초기화되지 않은 상태에서 호출한 경우의 코드이다. ( HSPUnityPlugin.initialize 호출부터 HSPUnityPlugin.Finialize() 호출 이전까지의 상황에서 발생할 수 있다. )
        /// </summary>
        public const int HSP_RESULT_CODE_NOT_INITIALIZED = 4101;

        /// <summary>
        /// 이미지 변환에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_IMAGE_ENCODING = 4102;

        /// <summary>
        /// JSON 역직렬화에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_JSON_PARSING = 4103;

        /// <summary>
        /// 메인쓰레드가 아닌 곳에서 메인 쓰레드 전용 로직에 접근한 경우의 코드이다. ( HSPUnityPlugin.RunOnMainThread 내부 호출 에러 발생 시 등 발생 가능 )
        /// </summary>
        public const int HSP_RESULT_CODE_NOT_A_MAINTHREAD = 4104;

        /// <summary>
        /// HSP에 로그인되어 있지 않은 상황에서의 코드이다. ( 로그인/비로그인 상관없이 호출 가능한 함수에만 로직이 지원된다. ) 
        /// 로그인 상태가 필요한 함수의 경우 로그인 상태가 아닌 경우, 이 결과로 응답 받은 후 HSP 로그인 팝업( HSP.LOGIN_POPUP_TYPE.NORMAL )을 호출해 로그인 시도를 할 수도 있다.
        /// </summary>
        public const int HSP_RESULT_CODE_NOT_LOGIN = 4105;

        /// <summary>
        /// 호출된 함수의 플랫폼 지원 환경이 아닌 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_NOT_SUPPORTED_FUNCTION = 4106;

        /// <summary>
        /// 단말의 게임 대변조 의심 신호를 감지하여 HSP 기능 수행이 차단된 경우 해당 에러 코드를 반환한다.
        /// </summary>
        public const int HSP_RESULT_CODE_DETECTED_CRACKING = 4107;

        /// <summary>
        /// 멀티유저 기능 이용중 네트워크 연결이 끊겨 복구 중일 경우 이 에러 코드를 반환한다.
        /// </summary>
        public const int HSP_RESULT_CODE_NETWORK_RESTORING = 4108;

        /// <summary>
        /// 알수 없는 형태의 에러가 발생한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UNKNOWN_ERROR = 61440;

        /// <summary>
        /// 서버('CGP','NOTICE') 장애이거나 전송 과정에서 문제가 있는 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INTERNAL_ERROR = 61441;

        /// <summary>
        /// 내부상태가 비정상인 상황에서 호출한 경우 발생하는 코드이다. 초기화/로그인과 같은 선행작업들의 선행이 필요한 경우, 그에 결과가 완전히 끝난 후 함수를 호출해야 한다.
        /// </summary>
        public const int HSP_RESULT_CODE_INVALID_INTERNAL_STATE = 61442;

        /// <summary>
        /// 유효하지 않은 전화번호인 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INVALID_PHONENUMBER = 61444;

        /// <summary>
        /// 공지 URL이 유효하지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INVALID_NOTICE_URL = 61445;

        /// <summary>
        /// 게임정보 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GAMEINFO_FAIL = 8193;

        /// <summary>
        /// 클라이언트 버전 오류의 경우 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_CLIENT_VERSION_FAIL = 8194;

        /// <summary>
        /// 최신버전 실행중의 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_CLIENT_LATEST_VERSION_EXIST = 8195;

        /// <summary>
        /// 포털 점검중인 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_DRAMETOR_INSPECTION = 8196;

        /// <summary>
        /// 서비스 점검 중(게임 점검)인 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GAME_INSPECTION = 8197;

        /// <summary>
        /// 플랫폼 점검 중(공통기능 사용불가)인 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PLATFORM_INSPECTION = 8198;

        /// <summary>
        /// 차단된 디바이스인 경우의 코드이다. [새로운 Unique Device ID 생성]이 필요하다.
        /// </summary>
        public const int HSP_RESULT_CODE_BLOCKED_DEVICE = 8199;

        /// <summary>
        /// 이용할 수 없는 디바이스인 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_NOT_USABLE_DEVICE = 8200;

        /// <summary>
        /// 리소스 업데이트에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_RESOURCE_UPDATE_FAIL = 8201;

        /// <summary>
        /// 관리자가 로그인할 수 없는 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_ADMIN_NOT_LOGINABLE = 8202;

        /// <summary>
        /// 관리자가 플레이할 수 없는 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_ADMIN_NOT_PLAYABLE = 8203;

        /// <summary>
        /// 로그인 대기중인 상태인 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_WAITING_LOGIN = 12289;

        /// <summary>
        /// 이미 로그인되어 있는 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_ALREADY_LOGIN = 12291;

        /// <summary>
        /// 사용자가 취소한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_USER_CANCELED = 16389;

        /// <summary>
        /// 파일을 찾을 수 없는 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_NOT_FOUND_FILE = 20481;

        /// <summary>
        /// 티켓 인증에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_TICKETAUTH = 65537;

        /// <summary>
        /// 프로필을 변경에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEPROFILE = 65538;

        /// <summary>
        /// 점검/공지 목록 구하는 것을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETLOGINNOTICE = 65539;

        /// <summary>
        /// 업적 정보 처리를 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PROCESSACHIEVE = 65540;

        /// <summary>
        /// 첫 실행자 확인을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_CHECKFIRSTENTER = 65541;

        /// <summary>
        /// 프로필 정보 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETPROFILEFROMSVC = 65542;

        /// <summary>
        /// 프레즌스 정보 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEPRESENCE = 65543;

        /// <summary>
        /// 최근 실행 게임 정보 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEPROFILERECENTPLAYEDGAME = 65544;

        /// <summary>
        /// 전화번호 자릿수가 초과한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_LONGPHONENO = 131073;

        /// <summary>
        /// 퀵 로그인 토큰이 유효하지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INVALIDTODAYWORD = 131074;

        /// <summary>
        /// SMS 인증번호 요청에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETSMSCERTNO = 131075;

        /// <summary>
        /// 프로필 정보 설정(닉네임 공개, 투데이 워드 공개, 친구 프로필 조회 허용)을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEPROFILEOPTION = 131076;

        /// <summary>
        /// UPS(HID 닉네임)에 닉네임 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPSSETNICKNAME = 131077;

        /// <summary>
        /// UPS(HID 닉네임)에 전화번호 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPSSETPHONENO = 131078;

        /// <summary>
        /// 프레즌스 정보(닉네임) 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEPRESENCENICKNAME = 131079;

        /// <summary>
        /// 프로필 정보(닉네임) 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEPROFILENICKNAME = 131080;

        /// <summary>
        /// 프로필 정보(ME2DAY ID) 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEPROFILEME2DAYID = 131081;

        /// <summary>
        /// 프로필 정보(퀵 로그인 토큰) 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEPROFILETODAYWORD = 131082;

        /// <summary>
        /// 건별 업적정보 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEACHIEVE = 131083;

        /// <summary>
        /// 프로필 정보(전화번호) 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEPROFILEPHONENO = 131084;

        /// <summary>
        /// 프레즌스 정보(전화번호) 변경을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEPRESENCESERVICENO = 131085;

        /// <summary>
        /// 닉네임 길이 초과한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_LONGNICKNAME = 131086;

        /// <summary>
        /// 퀵 로그인 토큰이 길이를 초과한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_LONGTODAYWORD = 131087;

        /// <summary>
        /// 프레즌스 정보 구하기를 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETPRESENCE = 131088;

        /// <summary>
        /// 프로필 정보 구하기를 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETPROFILE = 131089;

        /// <summary>
        /// 게임 정보를 구하지 못한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETGAMEINFOFORPROFILE = 131090;

        /// <summary>
        /// 관계 상태를 알지 못하는 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETRELATIONCODE = 131091;

        /// <summary>
        /// 업적 리스트를 구하지 못한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETACHIEVETOTALPOINT = 131092;

        /// <summary>
        /// 게임 리스트 구하기를 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETGAMEBRIEFLIST = 131093;

        /// <summary>
        /// 게임 정보 구하기를 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETGAMEDETAIL = 131094;

        /// <summary>
        ///  최근 실행 게임 정보의 업데이트를 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETRECENTPLAYEDGAMEINFO = 131095;

        /// <summary>
        /// 게임 유저 정보 가져오기가 실패하였을 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETGAMEUSERDATA = 131096;

        /// <summary>
        /// 게임 유저 정보 설정이 실패하였을 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SETGAMEUSERDATA = 131097;

        /// <summary>
        /// 전화번호부 허용여부 변경 실패의 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEALLOWEDPHONEBOOK = 131098;

        /// <summary>
        /// 닉네임이 유효하지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INVALIDNICKNAME = 131099;

        /// <summary>
        /// 이벤트 결과가 처리되지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETPUNISHEDINFO = 131100;

        /// <summary>
        /// 매일매일 바뀌는 한마디 요청에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_REQMODIFYTODAYWORD = 131101;

        /// <summary>
        /// 프로필 정보 구하기 요청에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_REQGETUSERPROFILEBYHNO = 131102;

        /// <summary>
        /// 프레즌스 정보 리스트 구하기에 실패한 경우의 코드이다
        /// </summary>
        public const int HSP_RESULT_CODE_GSGETUSERPRESENCELIST = 131103;

        /// <summary>
        /// 프레즌스 정보 수정에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GSSETUSERPRESENCELIST = 131104;

        /// <summary>
        /// 인증번호를 설정하지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_CHECKPHONENO = 131105;

        /// <summary>
        /// 모바일 프로필 변경 요청에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_REQMODIFYMOBILEPROFILE = 131106;

        /// <summary>
        /// 유저의 생년월일을 변경에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SETBIRTHDATE = 131107;

        /// <summary>
        /// 유저의 성별을 변경에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SETGENDER = 131108;

        /// <summary>
        /// 회원정보를 직접 수정시 동기화 요청에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_NOTIFYSYNCMEMBERINFO = 131109;

        /// <summary>
        /// ID/PID 설정 요청 실패의 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEPROFILEIDPID = 131110;

        /// <summary>
        /// 유저의 전화번호부 친구들을 구하기를 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETPHONENOLIST = 131111;

        /// <summary>
        /// HSP에서 로그인하지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETPLAYEDGAMELIST = 131112;

        /// <summary>
        /// HID 번호별, 참가 게임별 유저 정보 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_REQFINDPROFILEINFOBYMULTIHID = 131113;

        /// <summary>
        /// SNO 번호별, 참가 게임별 유저 정보 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_REQFINDPROFILEINFOBYMULTISNO = 131114;

        /// <summary>
        /// 게임 분류 정보 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETGAMEGENREINFO = 131115;

        /// <summary>
        /// 게임 공지사항 주소 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETGAMENOTIFYADDRESS = 131116;

        /// <summary>
        ///  마켓별 앱스토어주소 목록 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETGAMEAPPSTOREURLS = 131117;

        /// <summary>
        /// 게임 초대하기 실패에 대한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETGAMEUSERLIST = 131118;

        /// <summary>
        /// 여러게임에서 본인이 플레이한 게임 리스트 가져오기 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETPLAYEDGAMELOG = 131119;

        /// <summary>
        /// 게임 ID/PID 사용자 화이트리스트 조회 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETIDPIDONWHITELIST = 131120;

        /// <summary>
        /// ID/PID 설정 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SETIDPID = 131121;

        /// <summary>
        /// SMS 포스팅 추천하기 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INSERTSMSRECOMMEND = 196609;

        /// <summary>
        /// SMS 추천하기 TransId 요청 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SENDSMS = 196610;

        /// <summary>
        /// SMS 포스팅 성공을 전송하기 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATESMSCERTNO = 196611;

        /// <summary>
        /// SMS 포스팅 1일 최대 추천인원(50명) 초과한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_MAXSMSRECOMMEND = 196612;

        /// <summary>
        /// SMS 포스팅 추천 메시지 생성 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_MAKESMSRECOMMENDMSG = 196613;

        /// <summary>
        /// 전화번호 형식이 잘못된 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INVALIDPHONENO = 196614;

        /// <summary>
        /// 포스팅 이메일 추천하기 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SENDRECOMMENDEMAIL = 196615;

        /// <summary>
        /// 회원들을 프로필 공개 상태에 따라서 검색을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SEARCHMEMBERWITHTYPE = 262145;

        /// <summary>
        /// 팔로워를 검색하기 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SEARCHFOLLOWERS = 262146;

        /// <summary>
        /// ID 검색을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SEARCHID = 262148;

        /// <summary>
        /// 닉네임 검색을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SEARCHNICKNAME = 262149;

        /// <summary>
        /// 회원 리스트에서 닉네임 검색을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SEARCHNICKINLIST = 262150;

        /// <summary>
        /// 팔로워 랭킹 닉네임 검색을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SEARCHNICKINFOLLOWERS = 262151;

        /// <summary>
        /// 관계 분류가 유효하지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INVALIDRELATIONTYPE = 262154;

        /// <summary>
        /// 유저의 수가 유효하지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INVALIDUSERCOUNT = 262155;

        /// <summary>
        /// 회원리스트의 프로필 정보를 가져오기 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETPROFILELIST = 262156;

        /// <summary>
        /// 회원리스트의 프레즌스 정보를 가져오기 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETPRESENCELIST = 262158;

        /// <summary>
        /// 회원목록을 삭제하기에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_DELETEMEMBERLIST = 262160;

        /// <summary>
        /// 회원 여부 확인을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_CHECKIFISMEMBER = 262161;

        /// <summary>
        /// 친구 관계가 등록할 수 있는 범위를 벗어난 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_MAXINRELATION = 262162;

        /// <summary>
        /// 추가할 수 없는 친구 관계인 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_NOADDINRELATION = 262163;

        /// <summary>
        /// 간단한 프로필 리스트를 구하기 요청에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETBRIEFPROFILELIST = 262164;

        /// <summary>
        /// 게임의 ME2DAY 유저 화이트리스트 조회 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETME2DAYIDONWHITELIST = 262165;

        /// <summary>
        /// 파라미터의 수가 유효하지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_TOOMANYPARAMETERS = 262166;

        /// <summary>
        /// 추천친구 가져오기가 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETONLINEUSERLISTNOTINRELATION = 262167;

        /// <summary>
        /// 친구유저 목록으로부터 랭킹정보 가져오기 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETRANKINGLISTNOTINRELATION = 262168;

        /// <summary>
        /// 검색단어의 글자 수를 초과한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SEARCHTOOLONGWORD = 262169;

        /// <summary>
        /// 회원의 관계 수 카운트 실패의 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETRELATIONCOUNT = 262170;

        /// <summary>
        /// 회원1과 회원2 관계 구하기 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_CHECKUSERRELATION = 262171;

        /// <summary>
        /// 현재 플레이 중인 게임을 친구의 정보로 가져오는 것을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETFRIENDINFOLIST = 262172;

        /// <summary>
        /// 게임의 유저 화이트리스트 조회 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETGAMEWHITELIST = 262173;

        /// <summary>
        /// 새쪽지 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETNORMALMSGLIST = 327681;

        /// <summary>
        /// 새알림 가져오기가 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETNOTIMSGLIST = 327682;

        /// <summary>
        /// 새알림 요청의 메시지종별이 유효하지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INVALIDMESSAGEKIND = 327683;

        /// <summary>
        /// 새쪽지 글 삭제에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_DELETENORMALRECENTMSG = 327684;

        /// <summary>
        /// 새쪽지 내보내기가 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATENORMALMSGDELETED = 327685;

        /// <summary>
        /// 받은 쪽지 등록이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_INSERTMSGINBOX = 327686;

        /// <summary>
        /// 새쪽지 업데이트에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEMSGINRECENTBOX = 327687;

        /// <summary>
        /// 서버 PUSH 요청에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SENDSERVERPUSH = 327688;

        /// <summary>
        /// 개별 새쪽지 가져오기가 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETNORMALMSGDETAILLIST = 327689;

        /// <summary>
        /// 개별 새알림 가져오기가 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETNOTIMSGDETAILLIST = 327690;

        /// <summary>
        /// 쪽지 읽기 로그에 대한 삽입에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_UPDATEMSGREADLOG = 327691;

        /// <summary>
        /// 쪽지 읽기 로그에 대한 가져오기에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETMSGREADLOG = 327692;

        /// <summary>
        /// 새쪽지 건수 조회에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETNEWMSGCOUNT = 327693;

        /// <summary>
        /// 새알림 건수 가져오기가 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETNEWNOTICECOUNT = 327694;

        /// <summary>
        /// 차단된 사용자인 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_BLOCKEDUSER = 327696;

        /// <summary>
        /// 상대방이 쪽지보내기를 차단했을 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_BLACKLISTUSER = 327697;

        /// <summary>
        /// 쪽지 길이의 제한을 초과한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_LONGMSG = 327698;

        /// <summary>
        /// 업적 정보를 가져오기 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETACHIEVEINFOLIST = 393217;

        /// <summary>
        /// ME2DAY 열매지수 기록하기가 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_SETRANKING = 458753;

        /// <summary>
        /// 게임해당 랭킹의 설정 현황을 가져오기를 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETRANKINGSCHEMALIST = 458754;

        /// <summary>
        /// ME2DAY 게임별 열매지수 가져오기가 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETMAINRANKINGFORGAME = 458755;

        /// <summary>
        /// 랭킹 SnoScoreMap을 가져오기 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETRANKINGBYIDLIST = 458756;

        /// <summary>
        /// 회원웹게임 열매지수 가져오기가 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETRANKINGLIST = 458757;

        /// <summary>
        /// 게임간 열매지수 가져오기가 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETGROUPRANKINGLIST = 458758;

        /// <summary>
        /// ME2DAY 게임 개별 열매지수를 기록하는 것을 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETRANKINGBYID = 458759;

        /// <summary>
        /// 유저 리스트 열매지수 가져오기에 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETRANKINGLISTONUSER = 458760;

        /// <summary>
        /// 게임해당 랭킹설정 조회를 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETDEFAULTRANKING = 458761;

        /// <summary>
        /// 팔로워들의 랭킹 리스트 가져오기가 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_GETFRIENDRANKINGLIST = 458762;

        /// <summary>
        /// 랭킹 스키마가 존재하지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_NORANKINGSCHEMA = 458763;

        /// <summary>
        /// 잘못된 랭킹 정보인 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_WRONGRANKINGINPUT = 458764;

        /// <summary>
        /// 상점 연결 실패인 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_SHOPSERVER_UNAVAILABLE = 524289;

        /// <summary>
        ///      상품 정보 요청이 실패한 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_PRODUCT_REQUEST_INVALID_IDENTIFIER = 524290;

        /// <summary>
        /// Payment 초기화 실패 시의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_INITIALIZE_NOT_PROPERLY = 524291;

        /// <summary>
        /// 로그인 되어있지 않은 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_NOT_LOGGED_IN = 524292;

        /// <summary>
        /// This one has no summary. It is one of the payment codes from 524289 upward, next after
        /// HSP_RESULT_CODE_PAYMENT_NOT_LOGGED_IN.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_TRANSACTION_IS_NOT_FINISHED_YET = 524293;

        /// <summary>
        /// Store Kit 알 수 없는 에러인 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_SK_UNKNOWN = 524294;

        /// <summary>
        /// Store Kit의 클라이언트 사용이 잘못된 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_SK_CLIENT_INVALID = 524295;

        /// <summary>
        /// StoreKit에서 결제가 취소된 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_SK_PAYMENT_CANCELLED = 524296;

        /// <summary>
        /// StoreKit에서 결제의 결과가 실패로 나온 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_SK_INVALID = 524297;

        /// <summary>
        /// Store Kit에서 결제할 수 없는 환경의 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_SK_DEVICE_NOT_ALLOWED = 524304;

        /// <summary>
        /// Anysign4PC에 문제가 생겼을 때의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_STOREGATEWAY_UNAVAILABLE = 524305;

        /// <summary>
        /// 반복된 결제가 있는 경우의 코드이다.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_CONFIRM_ORDER_FAIL = 524306;

        /// <summary>
        /// This one has no summary. Its value follows HSP_RESULT_CODE_PAYMENT_CONFIRM_ORDER_FAIL by
        /// one.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_SK_TIMEOUT = 524307;

        /// <summary>
        /// This one has no summary. Its value follows HSP_RESULT_CODE_PAYMENT_SK_TIMEOUT by one.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_USER_NOT_ALLOW_TO_PURCHASE = 524308;
        
        /// <summary>
        /// This one has no summary. Its value follows
        /// HSP_RESULT_CODE_PAYMENT_USER_NOT_ALLOW_TO_PURCHASE by one.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_APPSTORE_PAYMENT_FAILED = 524309;

        /// <summary>
        /// This one has no summary. It is the last payment code in this class; the next block
        /// starts at 589825.
        /// </summary>
        public const int HSP_RESULT_CODE_PAYMENT_APPSTORE_UNDER_MAINTENANCE = 524310;

		/// <summary>
        /// 4.0 웹클라이언트 서비스 런칭 실패의 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_CGP_LAUNCHING_FAILED = 589825;

		/// <summary>
        /// 4.0 웹클라이언트 실행 시, HSP-Mobile에 로그인이 되어있지 않아 로그인 요청 서버에 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_CGP_HSP_LOG_IN_REQUIRED = 589826;

		/// <summary>
        /// 4.0 웹클라이언트 서비스 응답이 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_CGP_SERVER_RESPONSE_NOT_PROPERLY = 589827;

		/// <summary>
		/// ME2DAY 오소류절차 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_ME2DAY_GETAUTHURLFAILED = 268500993;

		/// <summary>
		/// ME2DAY 전체 인증 토큰 얻어오기 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_ME2DAY_GETFULLAUTHTOKENFAILED = 268500994;

		/// <summary>
		/// ME2DAY 친구 정보를 얻어오기 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_ME2DAY_GETFRIENDSFAILED = 268500995;

		/// <summary>
		/// ME2DAY 친구 목록을 얻어오기 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_ME2DAY_GETPROFILEFAILED = 268500996;

		/// <summary>
		/// ME2DAY 포스트를 생성하기 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_ME2DAY_CREATEPOSTFAILED = 268500997;

		/// <summary>
		/// 클라우드 서버의 정상 처리시의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_STORAGE_SUCCESS = 0;

		/// <summary>
		/// 클라우드 응답의 flag값이 NOT_OK인 Keyword
		/// </summary>
		public const int HSP_RESULT_CODE_STORAGE_FLAG = 917504;

		/// <summary>
		/// 클라우드 초기화에 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_STORAGE_INIT_ERR = 917505;

		/// <summary>
		/// 알수 없는 형태의 에러가 발생한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_STORAGE_UNKNOWN = 917506;

		/// <summary>
		/// 클라우드의 인자가 유효하지 않은 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_STORAGE_INVALID_PARAMETER = 917507;

		/// <summary>
		/// 타임 아웃한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_STORAGE_TIMEOUT = 917508;

		/// <summary>
		/// 클라우드 SQL 실행에 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_STORAGE_DB_EXECUTE_ERR = 917509;

		/// <summary>
		/// 클라우드 인증에 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_STORAGE_AUTH_ERR = 917510;

		/// <summary>
		/// 클라우드 서버접속에 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_STORAGE_CONNECT_ERR = 917511;

		/// <summary>
		/// 클라우드 서버에 SEND 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_STORAGE_SEND_ERR = 917512;

		/// <summary>
		/// 클라우드 서버에서 RECEIVE 실패한 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_STORAGE_RECEIVE_ERR = 917513;

		/// <summary>
        /// 가상 UI Launcher 서비스 런칭 실패의 경우의 코드이다.
		/// </summary>
		public const int HSP_RESULT_CODE_UILAUNCHER_ = 268500997;
    }
}
