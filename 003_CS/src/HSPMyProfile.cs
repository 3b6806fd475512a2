/*
 * Extends the profile wrapper with getters and update requests on a profile handle. The same
 * number is passed to the base constructor, so the inherited HSPProfile getters and these
 * hsp_myProfile functions address one native object. The update methods are instance methods that
 * send mMyProfileNum, a handler number and the new value to the controller. Results come back
 * later through the callback filed in sHandlerMap. LoadMyProfile is static and needs no handle;
 * its callback delivers an HSPMyProfile. Change notifications go to listeners added with
 * AddMyProfileChangeListener.
 */
using System;
using UnityEngine;

public class HSPMyProfile : HSPProfile
{
	public interface HSPLoadMyProfileCB
	{
		void OnMyProfileLoad (HSPMyProfile myProfile, HSPResult result);
	}

	/// <summary>
	/// Ten of these methods carry the new value. OnMyProfileAllPropertiesChange,
	/// OnMyProfileImageChange, OnMyProfileIdpIDChange and OnMyProfileExposeIdpIDChange carry none,
	/// so the new state has to be read from the profile.
	/// </summary>
	public interface HSPChangeMyProfileListener
	{
		void OnMyProfileAllPropertiesChange ();
		
		void OnMyProfileNicknameChange (String nickname);
	
		void OnMyProfileTodayWordsChange (String todayWords);
	
		void OnMyProfileImageChange ();
	
		void OnMyProfilePhoneNoChange (String phoneNo);
	
		/// <summary>
		/// A birth date change arrives as an int named age, not as the year, month and day that
		/// ReportBirthDate sends.
		/// </summary>
		void OnMyProfileBirthDateChange (int age);
	
		void OnMyProfileGenderChange (HSPDetailedProfile.HSPGender gender);
	
		void OnMyProfileIdpIDChange ();
	
		void OnMyProfileGameUserDataChange (String gameUserData);
	
		void OnMyProfileExposeOnlineChange (bool expose);
	
		void OnMyProfileExposeAgeChange (bool expose);
	
		void OnMyProfileExposeGenderChange (bool expose);
	
		void OnMyProfileExposeIdpIDChange ();

		void OnMyProfileUseAddressBookChange (bool use);
	}

	/// <summary>
	/// The report and confirm callbacks below each take only an HSPResult, and several share the
	/// method name OnReport or OnConfirm. A class implementing more than one of them with a single
	/// public OnReport satisfies them all and cannot tell which request answered unless it uses
	/// explicit interface implementation.
	/// </summary>
	public interface HSPReportNicknameCB
	{
		void OnReport (HSPResult result);
	}

	public interface HSPReportTodayWordsCB
	{
		void OnReport (HSPResult result);
	}

	public interface HSPDeleteProfileImageCB
	{
		void OnDelete (HSPResult result);
	}

	public interface HSPRequestCertificationNoCB
	{
		void OnReport (HSPResult result);
	}
	
	public interface HSPReportPhoneNoCB
	{
		void OnReport (HSPResult result);
	}

	public interface HSPReportBirthDateCB
	{
		void OnReport (HSPResult result);
	}
	
	public interface HSPReportGenderCB
	{
		void OnReport (HSPResult result);
	}

	public interface HSPReportIdpIDCB
	{
		void OnReport (HSPResult result);
	}
	
	public interface HSPReportGameUserDataCB
	{
		void OnReport (HSPResult result);
	}
	
	public interface HSPConfirmToExposeOnlineCB
	{
		void OnConfirm (HSPResult result);
	}
	
	public interface HSPConfirmToExposeAgeCB
	{
		void OnConfirm (HSPResult result);
	}

	public interface HSPConfirmToExposeGenderCB
	{
		void OnConfirm (HSPResult result);
	}

	public interface HSPConfirmToExposeIdpIDCB
	{
		void OnConfirm (HSPResult result);
	}
	
	public interface HSPConfirmToUseAddressbookCB
	{
		void OnConfirm (HSPResult result);
	}
	
	//=======================================================
	private int mMyProfileNum;
	//=======================================================
	
	public HSPMyProfile (int myProfileNum) : base(myProfileNum)
	{	
		HSPUnityPlugin.Log ("[HSPMyProfile] HSPMyProfile : " + myProfileNum);
		mMyProfileNum = myProfileNum;
	}
	/// <summary>
	/// C# runs this finalizer first and then HSPProfile's, which queues the same number on
	/// sReleaseObjectList a second time.
	/// </summary>
	~HSPMyProfile ()
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ~HSPMyProfile : " + mMyProfileNum);
		HSPUnityPluginController.sReleaseObjectList.Add (mMyProfileNum);
	}
	
	/// <summary>
	/// Overrides the base ToString, so an HSPMyProfile prints through hsp_myProfile_toString rather
	/// than hsp_profile_toString.
	/// </summary>
	public override String ToString ()
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ToString");
		return HSPUnityPluginController.hsp_myProfile_toString (mMyProfileNum);
	}
	
	//=======================================================
	public String GetHangameID ()
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] GetHangameID");
		// The method name and the native function name differ, so search for
		// hsp_myProfile_getDrametorID when tracing this value.
		return HSPUnityPluginController.hsp_myProfile_getDrametorID (mMyProfileNum);
	}
	
	public bool UseAddressBook ()
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] UseAddressBook");
		return HSPUnityPluginController.hsp_myProfile_useAddressBook (mMyProfileNum);
	}
	
	public String GetPhoneNo ()
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] GetPhoneNo");
		return HSPUnityPluginController.hsp_myProfile_getPhoneNo (mMyProfileNum);
	}
	
	//=======================================================
	static public void AddMyProfileChangeListener (HSPChangeMyProfileListener listener)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] AddMyProfileChangeListener");
		HSPUnityPluginController.sChangeMyProfileListenerSet.Add (listener);
	}
	
	/// <summary>
	/// Static and handle-free: only the handler number goes to the native side, and the profile
	/// object arrives through HSPLoadMyProfileCB.
	/// </summary>
	static public void LoadMyProfile (HSPLoadMyProfileCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] LoadMyProfile");
		// Same pattern as every request in this class: a handler number is always taken, the
		// callback is filed under it only when it is not null, and filing comes before the native
		// call.
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_loadMyProfile (handlerNum);
	}
	
	public void ReportNickname (String nickname, HSPReportNicknameCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ReportNickname");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_reportNickname (mMyProfileNum, nickname, handlerNum);		
	}
	
	public void ReportTodayWords (String todayWords, HSPReportTodayWordsCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ReportTodayWords");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_reportTodayWords (mMyProfileNum, todayWords, handlerNum);	
	}
	
	public void DeleteProfileImage (HSPDeleteProfileImageCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] DeleteProfileImage");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_deleteProfileImage (mMyProfileNum, handlerNum);	
	}
	
	/// <summary>
	/// This overload sends only the phone number, through hsp_myProfile_requestCertificationNo. The
	/// overload below adds an email and goes to hsp_myProfile_requestCertificationNo2, and both
	/// take the same callback type.
	/// </summary>
	public void RequestCertificationNo (String phoneNo, HSPRequestCertificationNoCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] RequestCertificationNo");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_requestCertificationNo (mMyProfileNum, phoneNo, handlerNum);	
	}
	
	public void RequestCertificationNo (String phoneNo, String email, HSPRequestCertificationNoCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] RequestCertificationNo");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_requestCertificationNo2 (mMyProfileNum, phoneNo, email, handlerNum);	
	}
	
	/// <summary>
	/// certificationNo travels as an int, so leading zeros do not survive: text "0123" parsed to
	/// int arrives as 123.
	/// </summary>
	public void ReportPhoneNo (int certificationNo, HSPReportPhoneNoCB callback)
	{	
		HSPUnityPlugin.Log ("[HSPMyProfile] ReportPhoneNo");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_reportPhoneNo (mMyProfileNum, certificationNo, handlerNum);		
	}
	
	public void ReportBirthDate (int year, int month, int day, HSPReportBirthDateCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ReportBirthDate");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		// year, month and day are sent as given, with no range check in this method.
		HSPUnityPluginController.hsp_myProfile_reportBirthDate (mMyProfileNum, year, month, day, handlerNum);		
	}
	
	public void ReportGender (HSPDetailedProfile.HSPGender gender, HSPReportGenderCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ReportGender");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		// The enum is sent as its underlying int, so renumbering or reordering HSPGender members
		// changes the value the native side receives.
		HSPUnityPluginController.hsp_myProfile_reportGender (mMyProfileNum, (int)gender, handlerNum);		
	}
	
	public void ReportIdpID (HSPDetailedProfile.HSPIDPCode idpCode, String id, HSPReportIdpIDCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ReportIdpID");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		// idpCode likewise goes as its underlying int, together with the id string.
		HSPUnityPluginController.hsp_myProfile_reportIdpID (mMyProfileNum, (int)idpCode, id, handlerNum);		
	}
	
	public void ReportGameUserData (String gameUserData, HSPReportGameUserDataCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ReportGameUserData");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_reportGameUserData (mMyProfileNum, gameUserData, handlerNum);		
	}
	
	public void ConfirmToExposeOnline (bool confirm, HSPConfirmToExposeOnlineCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ConfirmToExposeOnline");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_confirmToExposeOnline (mMyProfileNum, confirm, handlerNum);		
	}
	
	public void ConfirmToExposeAge (bool confirm, HSPConfirmToExposeAgeCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ConfirmToExposeAge");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_confirmToExposeAge (mMyProfileNum, confirm, handlerNum);
	}

	public void ConfirmToExposeGender (bool confirm, HSPConfirmToExposeGenderCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ConfirmToExposeGender");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_confirmToExposeGender (mMyProfileNum, confirm, handlerNum);
	}

	public void ConfirmToExposeIdpID (HSPDetailedProfile.HSPIDPCode idpCode, bool confirm, HSPConfirmToExposeIdpIDCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ConfirmToExposeIdpID");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_confirmToExposeIdpID (mMyProfileNum, (int)idpCode, confirm, handlerNum);
	}

	public void ConfirmToUseAddressbook (bool confirm, HSPConfirmToUseAddressbookCB callback)
	{
		HSPUnityPlugin.Log ("[HSPMyProfile] ConfirmToUseAddressbook");
		int handlerNum = HSPUnityPluginController.getHandlerNum ();
		if (callback != null) {
			HSPUnityPluginController.sHandlerMap.Add (handlerNum, callback);
		}	
		HSPUnityPluginController.hsp_myProfile_confirmToUseAddressbook (mMyProfileNum, confirm, handlerNum);
	}
}
