using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NativeHost;
using TALRAREL;
using Xunit;

// WinForms wants one UI thread: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalviRo.Tests
{
    /// <summary>
    /// Records what the native client would receive from the selection window.
    /// </summary>
    class RecordingCallback : ISelectiveSyncCallback
    {
        public readonly List<string> Calls = new List<string>();
        public void OnOK() { Calls.Add("OnOK"); }
        public void OnCancel() { Calls.Add("OnCancel"); }
    }

    /// <summary>
    /// Builds trees and sessions from the host's stand-ins and drives the open windows as a user
    /// does. Each test closes what it opened.
    /// </summary>
    public abstract class Fixture : IDisposable
    {
        internal readonly StringWriter Output = new StringWriter();
        internal readonly RecordingCallback Callback = new RecordingCallback();

        internal static FolderSyncInfo Tree(params string[] lines)
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, lines);
            FolderSyncInfo root = FolderSyncInfo.Load(file)[0];
            File.Delete(file);
            return root;
        }

        internal HostSession Session(bool paused = false)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "SyncIsPaused=" + paused);
            HostSession session = new HostSession(file, Output);
            File.Delete(file);
            return session;
        }

        internal static FolderSyncInfo Child(IFolderSyncInfo folder, params int[] path)
        {
            foreach (int i in path)
            {
                folder = folder.ChildFolder(i);
            }
            return (FolderSyncInfo)folder;
        }

        internal static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        internal static Form OpenForm(string typeName)
        {
            Application.DoEvents();
            return Application.OpenForms.Cast<Form>().SingleOrDefault(f => f.GetType().Name == typeName);
        }

        internal static TreeNode Node(TreeView tree, string path)
        {
            TreeNodeCollection nodes = tree.Nodes;
            TreeNode node = null;
            foreach (string name in path.Split('/'))
            {
                node = nodes.Cast<TreeNode>().Single(n => n.Text == name);
                nodes = node.Nodes;
            }
            return node;
        }

        /// <summary>
        /// A left click on the node's check box, left of its folder icon.
        /// </summary>
        internal static void ClickBox(TreeView tree, string path)
        {
            TreeNode node = Node(tree, path);
            TreeNodeMouseClickEventArgs click = new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, node.Bounds.Left - 25, node.Bounds.Top + 2);
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tree, new object[] { click });
        }

        /// <summary>
        /// Runs the action and presses the named button of the message box it opens. Returns the
        /// box's text, or null when no box opened.
        /// </summary>
        internal static string AnswerMessageBox(string button, Action action)
        {
            string text = null;
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box != null)
                {
                    timer.Stop();
                    text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                    box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
                }
            };
            timer.Start();
            action();
            timer.Stop();
            return text;
        }

        /// <summary>
        /// Whether the window titled upper is stacked above the one titled lower on the X display.
        /// xwininfo lists the root's children from the top of the stack down.
        /// </summary>
        internal static bool StackedAbove(string upper, string lower)
        {
            ProcessStartInfo start = new ProcessStartInfo("xwininfo", "-root -children") { UseShellExecute = false, RedirectStandardOutput = true };
            List<string> lines = Process.Start(start).StandardOutput.ReadToEnd().Split('\n').ToList();
            return lines.FindIndex(l => l.Contains("\"" + upper + "\"")) < lines.FindIndex(l => l.Contains("\"" + lower + "\""));
        }

        public void Dispose()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
            Application.DoEvents();
        }
    }
}
