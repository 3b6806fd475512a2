using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Wraps a native profile by handle number. Each getter queries the native side on every call, so
/// results are not cached.
/// </summary>
public class HSPDetailedProfile
{
	public enum HSPRelationType
	{
		HSP_RELATIONTYPE_NONE		= 0,	// 관계없음
		HSP_RELATIONTYPE_FOLLOW		= 1,	// 팔로우
		HSP_RELATIONTYPE_BLOCK		= 2,	// 차단
	}

	public enum HSPPunishmentType
	{
		HSP_PUNISHTYPE_TODAYWORDS	= 0,	    // 한마디 변경 금지
		HSP_PUNISHTYPE_PROFILEIMAGE	= 1,	    // 프로필이미지 등록 금지
	}
	
	public enum	HSPIDPCode
	{
		HSP_IDP_ME2DAY				= 0,	    // 미투데이
		HSP_IDP_TWITTER				= 1,	    // 트위터
		HSP_IDP_FACEBOOK			= 2,	    // 페이스북
	}
	
	public enum	HSPGender
	{
		HSP_GENDER_UNKNOWN	    	= 0,	    // 성별 알수없음
		HSP_GENDER_MALE		        = 1,	    // 남자
		HSP_GENDER_FEMALE	    	= 2,	    // 여자
	}

	private int mDetailedProfileNum;

	public HSPDetailedProfile(int detailedProfileNum)
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] HSPDetailedProfile : " + detailedProfileNum);

		mDetailedProfileNum = detailedProfileNum;
	}

	/// <summary>
	/// Runs on the finalizer thread and only queues the handle on sReleaseObjectList. Do not copy
	/// mDetailedProfileNum into other objects that outlive this wrapper.
	/// </summary>
	~HSPDetailedProfile()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] ~HSPDetailedProfile : " + mDetailedProfileNum);

		HSPUnityPluginController.sReleaseObjectList.Add(mDetailedProfileNum);
	}

	public override string ToString()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] ToString");
		return HSPUnityPluginController.hsp_detailedProfile_toString(mDetailedProfileNum);
	}

	/// <summary>
	/// Determines whether this instance is admin.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is admin; otherwise, <c>false</c>.
	/// </returns>
	public bool IsAdmin()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] IsAdmin");
		return HSPUnityPluginController.hsp_detailedProfile_isAdmin(mDetailedProfileNum);
	}

	/// <summary>
	/// Gets the type of the relation type from me.
	/// </summary>
	/// <returns>
	/// The relation type from me.
	/// </returns>
	public HSPRelationType GetRelationTypeFromMe()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] GetRelationTypeFromMe");
		// The native int is cast without validation. A value outside HSPRelationType yields an
		// unnamed enum value rather than an exception, so switch statements need a default case.
		return (HSPRelationType)HSPUnityPluginController.hsp_detailedProfile_getRelationTypeFromMe(mDetailedProfileNum);
	}
	
	/// <summary>
	/// Gets the type of the relation type to me.
	/// </summary>
	/// <returns>
	/// The relation type to me.
	/// </returns>
	public HSPRelationType GetRelationTypeToMe()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] GetRelationTypeToMe");
		return (HSPRelationType)HSPUnityPluginController.hsp_detailedProfile_getRelationTypeToMe(mDetailedProfileNum);
	}

	/// <summary>
	/// Determines whether this instance is nickname changed.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is nickname changed; otherwise, <c>false</c>.
	/// </returns>
	public bool IsNicknameChanged()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] IsNicknameChanged");
		return HSPUnityPluginController.hsp_detailedProfile_isNicknameChanged(mDetailedProfileNum);
	}

	/// <summary>
	/// Gets the age.
	/// </summary>
	/// <returns>
	/// A <see cref="System.Int32"/>
	/// </returns>
	public int GetAge()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] GetAge");
		return HSPUnityPluginController.hsp_detailedProfile_getAge(mDetailedProfileNum);
	}

	/// <summary>
	/// Gets the gender.
	/// </summary>
	/// <returns>
	/// The gender.
	/// </returns>
	public HSPGender GetGender()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] GetGender");
		// The same unchecked cast applies here. A value other than 0 to 2 is not mapped to
		// HSP_GENDER_UNKNOWN.
		return (HSPGender)HSPUnityPluginController.hsp_detailedProfile_getGender(mDetailedProfileNum);
	}

	/// <summary>
	/// Gets the today words.
	/// </summary>
	/// <returns>
	/// A <see cref="System.String"/>
	/// </returns>
	public string GetTodayWords()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] GetTodayWords");
		return HSPUnityPluginController.hsp_detailedProfile_getTodayWords(mDetailedProfileNum);
	}

	/// <summary>
	/// Determines whether this instance is age exposed.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is age exposed; otherwise, <c>false</c>.
	/// </returns>
	public bool IsAgeExposed()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] IsAgeExposed");
		return HSPUnityPluginController.hsp_detailedProfile_isAgeExposed(mDetailedProfileNum);
	}

	/// <summary>
	/// Determines whether this instance is gender exposed.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is gender exposed; otherwise, <c>false</c>.
	/// </returns>
	public bool IsGenderExposed()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] IsGenderExposed");
		return HSPUnityPluginController.hsp_detailedProfile_isGenderExposed(mDetailedProfileNum);
	}

	/// <summary>
	/// Gets the punishment count.
	/// </summary>
	/// <returns>
	/// The punishment count.
	/// </returns>
	/// <param name='type'>
	/// Type.
	/// </param>
	public int GetPunishmentCount(HSPPunishmentType type)
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] GetPunishmentCount");
		// The enum is sent as its numeric value, so these numbers must stay in step with what the
		// native side expects.
		return HSPUnityPluginController.hsp_detailedProfile_getPunishmentCount(mDetailedProfileNum, (int)type);
	}

	/// <summary>
	/// Gets the end date of the punishment.
	/// </summary>
	/// <returns>
	/// punishment end date
	/// </returns>
	/// <param name='type'>
	/// Type.
	/// </param>
	public DateTime GetPunishmentEndDate(HSPPunishmentType type)
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] GetPunishmentEndDate");
		String result = HSPUnityPluginController.hsp_detailedProfile_getPunishmentEndDate(mDetailedProfileNum, (int)type);
		
		DateTime ret;
		ret = new DateTime();
		// Expects exactly 14 digits: four-digit year, then month, day, 24-hour hour, minute and
		// second. A null string throws ArgumentNullException. An empty or differently shaped
		// string throws FormatException. The null provider means current culture, and the result
		// has DateTimeKind.Unspecified.
		ret = DateTime.ParseExact(result, "yyyyMMddHHmmss", null);
		return ret;
	}

	/// <summary>
	/// Determines whether the idp ID for the specified code is exposed.
	/// </summary>
	/// <returns>
	/// <c>true</c> if the idp ID for the specified code is exposed; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='code'>
	/// Code.
	/// </param>
	public bool IsIdpIDExposed(HSPIDPCode code)
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] IsIdpIDExposed");
		return HSPUnityPluginController.hsp_detailedProfile_isIdpIDExposed(mDetailedProfileNum, (int)code);
	}

	/// <summary>
	/// Gets the idp ID.
	/// </summary>
	/// <returns>
	/// The idp ID.
	/// </returns>
	/// <param name='code'>
	/// Code.
	/// </param>
	public string GetIdpID(HSPIDPCode code)
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] GetIdpID");
		return HSPUnityPluginController.hsp_detailedProfile_getIdpID(mDetailedProfileNum, (int)code);
	}

	/// <summary>
	/// Gets the played game no list.
	/// </summary>
	/// <returns>
	/// played game no list
	/// </returns>
	public List<int> GetPlayedGameNoList()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] GetPlayedGameNoList");

		List<int> list = new List<int>();

		// The list arrives as one string that GetIntValue consumes through ref. The first value is
		// the element count, followed by that many ints.
		string data = HSPUnityPluginController.hsp_detailedProfile_getPlayedGameNoList(mDetailedProfileNum);

		int size = 0;
		// A count of 0 or less skips the loop and returns an empty list. For example, a count of 3
		// reads three further values in order.
		HSPUnityPlugin.GetIntValue(ref data, ref size);
		for(int i=0; i<size; i++) {
			int value = 0;
			// Each call advances data past the value it reads, so reads must stay in this order.
			HSPUnityPlugin.GetIntValue(ref data, ref value);
			list.Add(value);
		}

		return list;
	}

	/// <summary>
	/// Gets the game user data.
	/// </summary>
	/// <returns>
	/// The game user data.
	/// </returns>
	public string GetGameUserData()
	{
		HSPUnityPlugin.Log("[HSPDetailedProfile] GetGameUserData");
		return HSPUnityPluginController.hsp_detailedProfile_getGameUserData(mDetailedProfileNum);
	}
}
