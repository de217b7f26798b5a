/*
 * Defines the login flow's state names, the COM-visible result codes of an auth-mode lookup, and a
 * control interface notified when shown.
 */
using System.Runtime.InteropServices;

namespace TALRAREL.Login
{
    /// <summary>
    /// These states have no explicit values, so each one equals its position, starting at zero with
    /// WaitingForLoginPanel.
    /// </summary>
    public enum CurrentState
    {
        WaitingForLoginPanel,
        WaitingForSyncSelectData,
        WaitingForSignupToBeVerified,
        LoginPanelWithCredsWaitingForAuthModes,
        LoginPanelSSOButtonWaitingForAuthModes,
        EmailEntryPanelWaitingForAuthModes,
        WaitingForLoginAfterActivation,
        WaitingForCredentialsToBeVerified,
        WaitingForSAMLDialog,
    };

    [ComVisible(true)]
    public enum AuthModeRequestStatus
    {
        IsSAMLUser,
        IsSAMLAndOWAUser,
        IsNotSAMLUser,
        UserNotRegistered,
        UnableToContactServer,
        SomethingFunkyHappened
    }

    public interface ILoginControl
    {
        void OnShow();
    }
}
