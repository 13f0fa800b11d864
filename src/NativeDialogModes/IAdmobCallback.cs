 
/// <summary>
/// Declares five string-message callbacks for ad events (failed and received ads, screen shown or
/// dismissed, leaving the app) and a two-value dialog-mode enum.
/// </summary>
public interface IAdmobCallback
{
	void OnFailedToReceiveAdCallback(string a_message, string a_errorCode);
	void OnPresentScreenCallback(string a_message);
	void OnDismissScreenCallback(string a_message);
	void OnLeaveApplicationCallback(string a_message);
	void OnReceiveAdCallback(string a_message);
}

namespace NativeDialogModes {
    public enum eModes
    {
        WEBVIEW_DIALOG_MODE = 0,
        FAST_APP_SWITCH_SHARE_DIALOG = 1
    }
}
