// Stand-in for the native sync client's sign-in service behind ILoginUICallback. It answers after
// the call has returned, on the UI thread, as the client does after a round trip to its server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using TALRAREL;
using TALRAREL.Login;

namespace NativeHost
{
    public class SignInService : ILoginUICallback
    {
        readonly Dictionary<string, string> m_accounts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        readonly HashSet<string> m_samlDomains = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        readonly HostCallbacks m_host;
        readonly TextWriter m_output;
        ILoginUI m_loginUI;

        /// <summary>
        /// Known accounts: "Account=email:password" from the settings, then those signed up in the run.
        /// </summary>
        public SignInService(ISession session, HostCallbacks host, TextWriter output)
        {
            m_host = host;
            m_output = output;
            string[] account = session.GetStringSetting("Account", "").Split(new[] { ':' }, 2);
            if (account.Length == 2)
            {
                m_accounts[account[0]] = account[1];
            }
            m_samlDomains.UnionWith(session.GetStringSetting("SAMLDomains", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
        }

        public ILoginUI LoginUI { set { m_loginUI = value; } }

        void Later(Action answer)
        {
            SynchronizationContext.Current.Post(state => answer(), null);
        }

        void SignedIn()
        {
            Later(() => m_loginUI.OnLoginComplete(true, ""));
            Later(() => m_loginUI.OnSyncSelectAvailable());
        }

        public void SignUpNewUser(string name, string email, string password)
        {
            m_output.WriteLine("SignUpNewUser({0}, {1})", name, email);
            if (m_accounts.ContainsKey(email))
            {
                Later(() => m_loginUI.OnSignUpComplete(false, "An account with this email already exists.", 1));
                return;
            }
            m_accounts[email] = password;
            Later(() => m_loginUI.OnSignUpComplete(true, "", 0));
        }

        public void Login(string email, string password)
        {
            m_output.WriteLine("Login({0})", email);
            string known;
            if (m_accounts.TryGetValue(email, out known) && known == password)
            {
                SignedIn();
                return;
            }
            Later(() => m_loginUI.OnLoginComplete(false, "The email or password is not correct."));
        }

        public void SetSAMLCert(string email, string cert)
        {
            m_output.WriteLine("SetSAMLCert({0})", email);
            SignedIn();
        }

        public void GetAuthModes(string email)
        {
            m_output.WriteLine("GetAuthModes({0})", email);
            AuthModeRequestStatus status = m_samlDomains.Contains(email.Substring(email.IndexOf('@') + 1)) ?
                AuthModeRequestStatus.IsSAMLUser : AuthModeRequestStatus.IsNotSAMLUser;
            Later(() => m_loginUI.OnAuthModesComplete((int)status, ""));
        }

        public string OnAuthModeByIndexInOrder(int i)
        {
            m_output.WriteLine("OnAuthModeByIndexInOrder({0})", i);
            return "";
        }

        public int OnAuthModeCount()
        {
            m_output.WriteLine("OnAuthModeCount()");
            return 0;
        }

        public void UpdateSelectiveSyncChoices() { m_output.WriteLine("UpdateSelectiveSyncChoices()"); }
        public void UserWantsToSyncAll() { m_output.WriteLine("UserWantsToSyncAll()"); }
        public void OnTutorialShown() { m_output.WriteLine("OnTutorialShown()"); }
        public void OnClose(string reason) { m_host.OnClose(reason); }
    }
}
