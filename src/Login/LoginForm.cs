using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace TALRAREL.Login
{
    /// <summary>
    /// Hosts the login panels and walks the user through log-in, sign-up, activation, folder
    /// choice and the tutorial. m_currentState is the step the window waits on.
    /// </summary>
    public partial class LoginForm : Form
    {
        LoginUI m_loginUI;
        List<string> m_panelNames;
        CurrentState m_currentState;
        // The state in which the last auth-mode request was made, so a failure returns to its panel.
        CurrentState m_requestState;
        IFolderSyncInfo m_folderInfo;
        string m_email;
        string m_password;
        bool m_hasSeenTutorial;

        LoginPanel m_loginPanel;
        SignUpPanel m_signUpPanel;
        SAMLEmailEntry m_samlEmailEntry;
        SyncSelectPanel m_syncSelectPanel;
        TutorialPanel m_tutorialPanel;

        public LoginForm(LoginUI loginUI, IFolderSyncInfo folderInfo, string email, string password, bool isVerified, bool hasSeenTutorial, bool justShowSelectiveSync)
        {
            m_loginUI = loginUI;
            m_panelNames = new List<string>();
            m_folderInfo = folderInfo;
            m_email = email;
            m_password = password;
            m_hasSeenTutorial = hasSeenTutorial;
            InitializeComponent();

            m_loginPanel = new LoginPanel(this);
            m_signUpPanel = new SignUpPanel(this);
            m_samlEmailEntry = new SAMLEmailEntry(this);
            m_syncSelectPanel = new SyncSelectPanel(this);
            // The host's Name is the key ShowPanel looks up with IndexOfKey.
            CreatePanel(m_loginPanel, "loginPanel");
            CreatePanel(m_signUpPanel, "signUpPanel");
            CreatePanel(m_samlEmailEntry, "samlEmailEntry");
            CreatePanel(m_syncSelectPanel, "syncSelectPanel");
            CreatePanel(new Waiting(this), "waiting");
            CreatePanel(new StaticTutorial(this), "staticTutorial");

            // The tutorial is a Windows Forms control, so it goes into Controls without a host.
            m_tutorialPanel = new TutorialPanel(this);
            m_tutorialPanel.Name = "tutorialPanel";
            m_tutorialPanel.Visible = false;
            m_tutorialPanel.Dock = DockStyle.Fill;
            this.Controls.Add(m_tutorialPanel);
            m_panelNames.Add(m_tutorialPanel.Name);

            if (justShowSelectiveSync)
            {
                OnSyncSelectAvailable();
            }
            else if (!isVerified)
            {
                ShowActivationPanel();
            }
            else
            {
                m_loginPanel.SetCredentials(email, password);
                ShowLoginPanel("");
            }
        }

        /// <summary>
        /// Hosts the given WPF control in a hidden panel filling the form.
        /// </summary>
        private void CreatePanel(UIElement wpfControl, string hostName)
        {
            ElementHost host = new ElementHost();
            host.Name = hostName;
            host.Visible = false;
            host.Child = wpfControl;
            host.Dock = DockStyle.Fill;
            this.Controls.Add(host);
            m_panelNames.Add(hostName);
        }

        private void ShowPanel(string panelName)
        {
            try
            {
                foreach (string name in m_panelNames)
                {
                    this.Controls[this.Controls.IndexOfKey(name)].Visible = false;
                }
                this.Controls[this.Controls.IndexOfKey(panelName)].Visible = true;

                // Only WPF panels that implement ILoginControl take focus when shown.
                ElementHost host = this.Controls[this.Controls.IndexOfKey(panelName)] as ElementHost;
                ILoginControl control = (host == null) ? null : host.Child as ILoginControl;
                if (control != null)
                {
                    control.OnShow();
                }
            }
            catch
            {
                Close();
            }
        }

        private void ShowLoginPanel(string message)
        {
            m_loginPanel.SetErrorMessage(message);
            m_currentState = CurrentState.WaitingForLoginPanel;
            ShowPanel("loginPanel");
        }

        public void ShowSAMLEmailEntry(string message)
        {
            m_samlEmailEntry.SetErrorMessage(message);
            m_currentState = CurrentState.EmailEntryPanelWaitingForAuthModes;
            ShowPanel("samlEmailEntry");
        }

        public void ShowSignUp()
        {
            ShowPanel("signUpPanel");
        }

        public void BackToLogin()
        {
            ShowLoginPanel("");
        }

        /// <summary>
        /// The login panel is where the user chooses between signing up and logging in.
        /// </summary>
        public void BackToChoose()
        {
            ShowLoginPanel("");
        }

        /// <summary>
        /// From the login panel's continue button: the auth modes decide how the password is used.
        /// </summary>
        public void OnLogin(string email, string password)
        {
            m_password = password;
            OnSAMLWithEmail(email, CurrentState.LoginPanelWithCredsWaitingForAuthModes);
        }

        public void OnSAMLWithEmail(string email, CurrentState state)
        {
            m_email = email;
            m_currentState = state;
            m_requestState = state;
            ShowPanel("waiting");
            m_loginUI.Callback.GetAuthModes(email);
        }

        public void OnAuthModesComplete(AuthModeRequestStatus status, string message)
        {
            bool withCredentials = (m_requestState == CurrentState.LoginPanelWithCredsWaitingForAuthModes);
            bool isSAML = (status == AuthModeRequestStatus.IsSAMLUser || status == AuthModeRequestStatus.IsSAMLAndOWAUser);
            if (withCredentials && (status == AuthModeRequestStatus.IsNotSAMLUser || status == AuthModeRequestStatus.IsSAMLAndOWAUser))
            {
                LoginWithPassword();
            }
            else if (isSAML)
            {
                m_currentState = CurrentState.WaitingForSAMLDialog;
                // The dialog shows itself once its page has loaded.
                new SAMLForm(this, m_email);
            }
            else
            {
                BackToRequestPanel(message);
            }
        }

        private void LoginWithPassword()
        {
            m_currentState = CurrentState.WaitingForCredentialsToBeVerified;
            m_loginUI.Callback.Login(m_email, m_password);
        }

        private void BackToRequestPanel(string message)
        {
            if (m_requestState == CurrentState.EmailEntryPanelWaitingForAuthModes)
            {
                ShowSAMLEmailEntry(message);
            }
            else
            {
                ShowLoginPanel(message);
            }
        }

        public void OnSAMLCertReceived(string email, string samlResponse, string statusCode, string statusMsg)
        {
            if (String.IsNullOrEmpty(samlResponse))
            {
                ShowSAMLEmailEntry(statusMsg);
                return;
            }
            m_currentState = CurrentState.WaitingForCredentialsToBeVerified;
            ShowPanel("waiting");
            m_loginUI.Callback.SetSAMLCert(email, samlResponse);
        }

        public void OnSAMLEmailAddressesDifferent(string enteredEmail, string receivedEmail)
        {
            ShowSAMLEmailEntry(String.Format("You entered {0}, but your workplace signed you in as {1}.", enteredEmail, receivedEmail));
        }

        public void OnSAMLDialogClosedByUser()
        {
            BackToRequestPanel("");
        }

        public void OnLoginComplete(bool loggedIn, string message)
        {
            if (!loggedIn)
            {
                ShowLoginPanel(message);
                return;
            }
            m_currentState = CurrentState.WaitingForSyncSelectData;
            ShowPanel("waiting");
        }

        public void OnSyncSelectAvailable()
        {
            m_syncSelectPanel.SetFolderInfo(m_folderInfo);
            ShowPanel("syncSelectPanel");
        }

        /// <summary>
        /// Without folder data the panel still offers its default choice to sync everything.
        /// </summary>
        public void OnSyncSelectError()
        {
            ShowPanel("syncSelectPanel");
        }

        public void OnNewUserInfoEntered(string name, string email, string password)
        {
            m_email = email;
            m_currentState = CurrentState.WaitingForSignupToBeVerified;
            ShowPanel("waiting");
            m_loginUI.Callback.SignUpNewUser(name, email, password);
        }

        public void OnSignUpComplete(bool signUpSucceeded, string message)
        {
            if (signUpSucceeded)
            {
                ShowActivationPanel();
                return;
            }
            m_signUpPanel.SetErrorMessage(message);
            ShowPanel("signUpPanel");
        }

        public void ShowActivationPanel()
        {
            m_loginPanel.SetCredentials(m_email, "");
            ShowLoginPanel("Please activate your account from the email we sent you, then log in.");
            m_currentState = CurrentState.WaitingForLoginAfterActivation;
        }

        public void UserWantsToSyncAll()
        {
            m_loginUI.Callback.UserWantsToSyncAll();
            AfterSyncChoice();
        }

        public void UpdateSelectiveSyncChoices()
        {
            m_loginUI.Callback.UpdateSelectiveSyncChoices();
            AfterSyncChoice();
        }

        private void AfterSyncChoice()
        {
            if (m_hasSeenTutorial)
            {
                Close();
                return;
            }
            ShowPanel("tutorialPanel");
            m_tutorialPanel.ShowTutorial();
            m_loginUI.Callback.OnTutorialShown();
        }

        public void ShowStaticTutorial()
        {
            ShowPanel("staticTutorial");
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Every close ends with the native OnClose callback.
            m_loginUI.Callback.OnClose(e.CloseReason.ToString());
        }
    }
}
