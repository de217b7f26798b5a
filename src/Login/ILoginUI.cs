/*
 * Declares the COM interface pair that drives a login window. ILoginUI shows panels and receives
 * completion results. The ILoginUICallback passed to ShowLogin receives user actions such as
 * sign-up, login and auth-mode requests. Both interfaces use IUnknown-only layouts with fixed
 * GUIDs.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRAREL.Login
{    
    [ComVisible(true)]
    [Guid("23A7D974-3370-4BA3-BA72-1F7282EBA213")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILoginUICallback
    {
        void SignUpNewUser(string name, string email, string password);        
        void Login(string email, string password);
        void SetSAMLCert(string email, string cert);

        void GetAuthModes(string email);

        /// <summary>
        /// Together with OnAuthModeCount, exposes the auth modes as a count plus one string per
        /// index, so no collection type crosses the COM boundary.
        /// </summary>
        String OnAuthModeByIndexInOrder(int i);
        int OnAuthModeCount();

        void UpdateSelectiveSyncChoices();
        void UserWantsToSyncAll();
        void OnTutorialShown();
        void OnClose(String reason);
    }

    [Guid("4BA3484F-9DB0-446C-9F49-7F6F210AABA2")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILoginUI
    {        
        void ShowLogin(ISession session, IFolderSyncInfo folderInfo, string email, string password, bool isVerified, bool hasSeenTutorial, bool justShowSelectiveSync, ILoginUICallback callback);
        void ShowActivationPanel();
        void OnSignUpComplete(bool signUpSucceeded, String message, Int64 errorCode);

        void OnLoginComplete(bool loggedIn, String message);
        void OnSyncSelectAvailable();
        void OnSyncSelectError();

        void OnAuthModesComplete(int status, String message);

        void ForceClose();
        void Raise();
    }
}
