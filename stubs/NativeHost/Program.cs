// Example host: stands in for the native sync client. It creates ZalviRo's COM classes as the
// client does through their ProgIds, hands them its stand-ins, and runs the message loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TALRAREL;
using TALRAREL.Login;
using TALRAREL.ProxySettings;
using TALRAREL.WhatsNew;

namespace NativeHost
{
    static class Program
    {
        const string Usage = "usage: NativeHost select <tree-file> | newfolders <tree-file> | proxy | whatsnew | login <tree-file> [email] [password]";

        [STAThread]
        static int Main(string[] args)
        {
            string command = args.Length > 0 ? args[0] : "";
            bool needsTree = command == "select" || command == "newfolders" || command == "login";
            if (!needsTree && command != "proxy" && command != "whatsnew" || needsTree && args.Length < 2)
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }

            HostSession session = new HostSession(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "host.settings"), Console.Out);
            HostCallbacks callbacks = new HostCallbacks(Console.Out);
            FolderSyncInfo root = needsTree ? FolderSyncInfo.Load(args[1])[0] : null;

            // Each command keeps to its own method: under Mono a method that names a WPF type
            // fails as a whole when it is compiled.
            switch (command)
            {
                case "select": Select(session, root, callbacks); break;
                case "newfolders": NewFolders(session, root); break;
                case "proxy": Proxy(session, callbacks); break;
                case "whatsnew": WhatsNew(callbacks); break;
                case "login": Login(session, root, args, callbacks); break;
            }

            // The loop ends when the first window closes, or when a callback ends it.
            if (Application.OpenForms.Count > 0)
            {
                Application.Run(Application.OpenForms[0]);
            }
            if (root != null)
            {
                root.Print(Console.Out);
            }
            return 0;
        }

        static void Select(ISession session, FolderSyncInfo root, HostCallbacks callbacks)
        {
            new SelectiveSyncUI().ShowSelectionForm(session, root, callbacks);
        }

        /// <summary>
        /// The new folders are the root's children, one tree each.
        /// </summary>
        static void NewFolders(ISession session, FolderSyncInfo root)
        {
            List<FolderSyncInfo> folders = new List<FolderSyncInfo>();
            for (int i = 0; i < root.ChildFolderCount(); i++)
            {
                folders.Add((FolderSyncInfo)root.ChildFolder(i));
            }
            new SelectiveSyncUI().ShowNewFolderSelectionForm(session, new FolderSyncInfoList(folders));
        }

        static void Proxy(ISession session, HostCallbacks callbacks)
        {
            new ProxySettingsUI().ShowProxySettings(session,
                session.GetStringSetting("ProxyType", "direct"),
                session.GetStringSetting("ProxyAddress", ""),
                session.GetStringSetting("ProxyPort", ""),
                session.GetStringSetting("ProxyUser", ""),
                session.GetStringSetting("ProxyPassword", ""),
                session.GetBooleanSetting("ProxyUseAuth", false),
                callbacks);
        }

        static void WhatsNew(HostCallbacks callbacks)
        {
            new WhatsNewUI().ShowWhatsNew(callbacks);
        }

        static void Login(ISession session, FolderSyncInfo root, string[] args, HostCallbacks callbacks)
        {
            LoginUI loginUI = new LoginUI();
            SignInService service = new SignInService(session, callbacks, Console.Out);
            service.LoginUI = loginUI;
            loginUI.ShowLogin(session, root, args.Length > 2 ? args[2] : "", args.Length > 3 ? args[3] : "",
                true, false, false, service);
        }
    }
}
