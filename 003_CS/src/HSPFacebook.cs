/*
 * Exposes the social login and sharing actions as static calls that hand off to native functions
 * on HSPUnityPluginController and return at once with no value. Every method follows the same
 * steps. It logs the call, draws a number from getHandlerNum, stores a non-null callback under
 * that number in the shared static sHandlerMap, and passes the number as the last argument to the
 * native function. Because every method returns void, results can only reach the caller through
 * the nested callback interfaces, which receive an HSPResult.
 */
using System;
using UnityEngine;

public class HSPFacebook
{
	public interface HSPFacebookLoginCB
	{
		void OnLogin(HSPResult result);
	}
	public interface HSPFacebookLogoutCB
	{
		void OnLogout(HSPResult result);
	}
	public interface HSPFacebookVerifyAuthenticationCB
	{
		void OnAuthenticationVerify(HSPResult result);
	}
	public interface HSPFacebookUploadScreenShotCB
	{
		void OnImageUpload(HSPResult result);
	}
	public interface HSPFacebookUploadImageCB
	{
		void OnImageUpload(HSPResult result);
	}
	public interface HSPFacebookFeedCB
	{
		void OnFeed(HSPResult result);
	}
	public interface HSPFacebookUploadScreenShotByUICB
	{
		void OnImageUpload(HSPResult result);
	}
	public interface HSPFacebookUploadImageByUICB
	{
		void OnImageUpload(HSPResult result);
	}
	public interface HSPFacebookFeedByUICB
	{
		void OnFeed(HSPResult result);
	}
	public interface HSPFacebookRequestUserNameCB
	{
		void OnUserNameReceive(String name, HSPResult result);
	}

	public HSPFacebook() { }

	/// <summary>
	/// force is forwarded unchanged. A number is drawn even when callback is null, so the request
	/// still carries its own number, but nothing is stored under it.
	/// </summary>
	public static void Login(bool force, HSPFacebook.HSPFacebookLoginCB callback)
	{
		HSPUnityPlugin.Log("[HSPFacebook] Login");

        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }
		HSPUnityPluginController.hsp_facebook_login(force, handlerNum);
	}

	public static void Logout(HSPFacebook.HSPFacebookLogoutCB callback)
	{
		HSPUnityPlugin.Log("[HSPFacebook] Logout");

        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }

		HSPUnityPluginController.hsp_facebook_logout(handlerNum);
	}

	public static void VerifyAuthentication(HSPFacebook.HSPFacebookVerifyAuthenticationCB callback)
	{
		HSPUnityPlugin.Log("[HSPFacebook] VerifyAuthentication");

        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }

		HSPUnityPluginController.hsp_facebook_verifyAuthentication(handlerNum);
	}

	/// <summary>
	/// All seven strings and the doAuthentication flag go to the native feed call as given, with no
	/// null or empty checks here.
	/// </summary>
	public static void Feed(bool doAuthentication, String message, String imageURL, String name, String link, String captionLink, String descriptionLink, HSPFacebook.HSPFacebookFeedCB callback)
	{
		HSPUnityPlugin.Log("[HSPFacebook] Feed");

        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }

		HSPUnityPluginController.hsp_facebook_feed(doAuthentication, message, imageURL, name, link, captionLink, descriptionLink, handlerNum);
	}

	public static void UploadImage(bool doAuthentication, String message, String imagePath, HSPFacebook.HSPFacebookUploadImageCB callback)
	{
		HSPUnityPlugin.Log("[HSPFacebook] UploadImage");

        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }

		HSPUnityPluginController.hsp_facebook_uploadImagePath(doAuthentication, message, imagePath, handlerNum);
	}

	/// <summary>
	/// Unity writes the capture under the fixed name facebookScreenShot.png. The native call below
	/// is given no path, only the flag and the message, so the file name is not passed along.
	/// </summary>
	public static void UploadScreenShot(bool doAuthentication, String message, HSPFacebook.HSPFacebookUploadScreenShotCB callback)
	{
		Application.CaptureScreenshot("facebookScreenShot.png");

		HSPUnityPlugin.Log("[HSPFacebook] UploadScreenShot");

        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }

		HSPUnityPluginController.hsp_facebook_uploadScreenShot(doAuthentication, message, handlerNum);
	}

	/// <summary>
	/// Takes the same arguments as Feed, but routes them to the native feedByUI function and
	/// reports through HSPFacebookFeedByUICB.
	/// </summary>
	public static void FeedByUI(bool doAuthentication, String message, String imageURL, String name, String link, String captionLink, String descriptionLink, HSPFacebook.HSPFacebookFeedByUICB callback)
	{
		HSPUnityPlugin.Log("[HSPFacebook] FeedByUI");

        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }

		HSPUnityPluginController.hsp_facebook_feedByUI(doAuthentication, message, imageURL, name, link, captionLink, descriptionLink, handlerNum);
	}

	/// <summary>
	/// Uses the same capture step and fixed file name as UploadScreenShot, but calls the ByUI
	/// native function and takes an HSPFacebookUploadScreenShotByUICB callback.
	/// </summary>
	public static void UploadScreenShotByUI(bool doAuthentication, String message, HSPFacebook.HSPFacebookUploadScreenShotByUICB callback)
	{
		Application.CaptureScreenshot("facebookScreenShot.png");

		HSPUnityPlugin.Log("[HSPFacebook] UploadScreenShotByUI");

        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }

		HSPUnityPluginController.hsp_facebook_uploadScreenShotByUI(doAuthentication, message, handlerNum);
	}

	/// <summary>
	/// This overload shares the name UploadScreenShotByUI but takes no screenshot. It forwards the
	/// caller's imagePath to the native uploadImagePathByUI function, and the extra imagePath
	/// parameter is what selects it.
	/// </summary>
	public static void UploadScreenShotByUI(bool doAuthentication, String message, String imagePath, HSPFacebook.HSPFacebookUploadImageByUICB callback)
	{
		HSPUnityPlugin.Log("[HSPFacebook] UploadScreenShotByUI");

        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }

		HSPUnityPluginController.hsp_facebook_uploadImagePathByUI(doAuthentication, message, imagePath, handlerNum);
	}

	/// <summary>
	/// idCode is forwarded as is. The name comes back through OnUserNameReceive together with the
	/// result, not as a return value.
	/// </summary>
	public static void RequestUserName(String idCode, HSPFacebook.HSPFacebookRequestUserNameCB callback)
	{
		HSPUnityPlugin.Log("[HSPFacebook] RequestUserName");

        int handlerNum = HSPUnityPluginController.getHandlerNum();
        if (null != callback) {
            HSPUnityPluginController.sHandlerMap.Add(handlerNum, callback);
        }

		HSPUnityPluginController.hsp_facebook_requestUserName(idCode, handlerNum);
	}
}
