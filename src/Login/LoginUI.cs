using System;
using System.Runtime.InteropServices;

namespace TALRAREL.Login
{
    /// <summary>
    /// Native code creates this through its ProgId. ClassInterfaceType.None means it is reachable
    /// only through ILoginUI.
    /// </summary>
    [ComVisible(true),
    Guid("17D4708B-4972-4E2C-B167-3E5AE50D1EEF"),
    ProgId("TALRAREL.LoginUI"),
    ClassInterface(ClassInterfaceType.None)]
    public class LoginUI : ILoginUI
    {
        ILoginUICallback m_callback;
        LoginForm m_loginForm;

        public void ShowLogin(ISession session, IFolderSyncInfo folderInfo, string email, string password, bool isVerified, bool hasSeenTutorial, bool justShowSelectiveSync, ILoginUICallback callback)
        {
            // The session and callback are kept before the form is built because its panels reach
            // them while it starts.
            Session.SetSession(session);
            m_callback = callback;
            m_loginForm = new LoginForm(this, folderInfo, email, password, isVerified, hasSeenTutorial, justShowSelectiveSync);
            m_loginForm.Show();
        }

        public ILoginUICallback Callback
        {
            get
            {
                return m_callback;
            }
        }

        public void ShowActivationPanel()
        {
            m_loginForm.ShowActivationPanel();
        }

        public void OnSignUpComplete(bool signUpSucceeded, String message, Int64 errorCode)
        {
            m_loginForm.OnSignUpComplete(signUpSucceeded, message);
        }

        public void OnLoginComplete(bool loggedIn, String message)
        {
            m_loginForm.OnLoginComplete(loggedIn, message);
        }

        public void OnSyncSelectAvailable()
        {
            m_loginForm.OnSyncSelectAvailable();
        }

        public void OnSyncSelectError()
        {
            m_loginForm.OnSyncSelectError();
        }

        public void OnAuthModesComplete(int status, String message)
        {
            m_loginForm.OnAuthModesComplete((AuthModeRequestStatus)status, message);
        }

        public void ForceClose()
        {
            // Closing runs the form's OnFormClosing, which reports to the callback.
            m_loginForm.Close();
        }

        public void Raise()
        {
            m_loginForm.BringToFront();
        }
    }
}
