/*
 * Runs selective-sync jobs end to end through SelectiveSyncUI, opening the selection or new-folder
 * window with a session and a loaded folder tree. Each test finds controls by name and acts
 * through clicks, focus changes and message box answers. Results are read from node texts, icons
 * and check states, the size label, the backing FolderSyncInfo, the recorded callback calls and
 * the session output.
 */
using System.Linq;
using System.Windows.Forms;
using NativeHost;
using TALRAREL;
using Xunit;

namespace ZalviRo.Tests
{
    /// <summary>
    /// One test a selective-sync job, driven through SelectiveSyncUI as the native client calls it.
    /// </summary>
    public class SelectiveSyncJobTests : Fixture
    {
        /// <summary>
        /// The sizes set the numbers below: Root 100, banana 200, Apple 300 and Drafts 50 are
        /// selected and make 650, while the unsynced Seeds 10 and cherry 400 are left out.
        /// </summary>
        static readonly string[] Sample =
        {
            "Root 100 synced",
            "  banana 200 synced shared",
            "  Apple 300 synced",
            "    Seeds 10",
            "  cherry 400 readonly",
            "  Drafts 50 synced readonly localfiles",
        };

        /// <summary>
        /// Opens the selection window and returns it; OpenForm pumps events first, then finds the
        /// one open form of that type.
        /// </summary>
        Form ShowSelection(FolderSyncInfo root, bool paused = false)
        {
            new SelectiveSyncUI().ShowSelectionForm(Session(paused), root, Callback);
            return OpenForm("SyncSelectionForm");
        }

        [Fact]
        public void ShowsSortedTreeWithIconsStatesAndTotalSize()
        {
            Form form = ShowSelection(Tree(Sample));
            TreeView tree = Find<TreeView>(form, "folderTreeView");

            TreeNode root = Node(tree, "Root");
            // Children sort by name without regard to case, so the lower-case banana falls between
            // Apple and cherry.
            Assert.Equal(new[] { "Apple", "banana", "cherry", "Drafts" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Drafts is read-only but gets the localcontent icon, so local files outrank the
            // read-only flag; Apple, neither shared nor read-only, gets private.
            Assert.Equal(new[] { "private", "shared", "readonly", "localcontent" }, root.Nodes.Cast<TreeNode>().Select(n => n.ImageKey));
            // Apple is partial because Seeds is unsynced, and cherry is unselected; the root is
            // partial since not every child is selected.
            Assert.Equal(new[] { 2, 1, 0, 1 }, root.Nodes.Cast<TreeNode>().Select(n => n.StateImageIndex));
            Assert.Equal(2, root.StateImageIndex);
            Assert.Equal("Total selected folder size: 650 bytes", Find<Label>(form, "sizeLabel").Text);
        }

        [Fact]
        public void ClickSpreadsSelectionWritesItBackAndUpdatesSize()
        {
            FolderSyncInfo info = Tree(Sample);
            Form form = ShowSelection(info);
            TreeView tree = Find<TreeView>(form, "folderTreeView");

            // Selecting Seeds makes Apple fully selected, writes Seeds back as synced and adds its
            // 10 bytes: 650 + 10 = 660.
            ClickBox(tree, "Root/Apple/Seeds");
            Assert.Equal(1, Node(tree, "Root/Apple").StateImageIndex);
            Assert.True(Child(info, 1, 0).IsSynced());
            Assert.Equal("Total selected folder size: 660 bytes", Find<Label>(form, "sizeLabel").Text);

            // Apple is now selected, so the click clears both Apple and Seeds and writes both
            // back: 660 - 300 - 10 = 350.
            ClickBox(tree, "Root/Apple");
            Assert.Equal(0, Node(tree, "Root/Apple/Seeds").StateImageIndex);
            Assert.False(Child(info, 1).IsSynced());
            Assert.False(Child(info, 1, 0).IsSynced());
            Assert.Equal("Total selected folder size: 350 bytes", Find<Label>(form, "sizeLabel").Text);
        }

        [Fact]
        public void SyncButtonSendsOkResumesPausedSyncOnYesAndCloses()
        {
            Form form = ShowSelection(Tree(Sample), paused: true);

            // With sync paused, the sync button asks whether to resume it, and Yes is pressed.
            string question = AnswerMessageBox("Yes", () => Find<Button>(form, "syncFolders").PerformClick());

            Assert.Contains("resume the sync", question);
            // Yes leads to ResumeSync(True) in the session output; then OnOK and OnCancel reach
            // the callback and the window closes.
            Assert.Contains("ResumeSync(True)", Output.ToString());
            Assert.Equal(new[] { "OnOK", "OnCancel" }, Callback.Calls);
            Assert.Null(OpenForm("SyncSelectionForm"));
        }

        [Fact]
        public void NewFolderWindowShowsATreePerFolderAndThePathOfTheFocusedOne()
        {
            // Photos and Music are passed as separate folders, while 2024 is a child of Photos and
            // gets no tree of its own.
            FolderSyncInfo info = Tree("Root 1", "  Photos 10 synced", "    2024 5", "  Music 20");
            new SelectiveSyncUI().ShowNewFolderSelectionForm(Session(), new FolderSyncInfoList(new[] { Child(info, 0), Child(info, 1) }.ToList()));
            Form form = OpenForm("SyncNewFolderSelectionForm");
            // The per-folder trees are the SyncFolderTreeView children of layoutTable, in the
            // order of the list.
            SyncFolderTreeView[] trees = form.Controls.Find("layoutTable", true).Single().Controls.OfType<SyncFolderTreeView>().ToArray();
            Label path = Find<Label>(form, "pathLabel");

            Assert.Equal(new[] { "Photos", "Music" }, trees.Select(t => t.Nodes[0].Text));
            // Each tree must be tall enough to show at least its root node.
            Assert.All(trees, t => Assert.True(t.Height >= t.Nodes[0].Bounds.Height));
            // Focusing a tree shows its folder's path; Path.Combine makes the expected separator
            // match the platform.
            trees[1].Focus();
            Assert.Equal("Folder location: " + System.IO.Path.Combine("Root", "Music"), path.Text);
            // Moving focus off every tree clears the path back to the bare label text.
            Find<Button>(form, "saveButton").Focus();
            Assert.Equal("Folder location: ", path.Text);

            // A layout pass before the root is added leaves the fit to SetFolderHierarchy.
            SyncFolderTreeView early = new SyncFolderTreeView { ResizeToFitTree = true };
            form.Controls.Add(early);
            early.PerformLayout();
            early.SetFolderHierarchy(Tree("Music 20"));
            // Even after a layout pass on the empty tree, SetFolderHierarchy sets the height to
            // the preferred height plus 2.
            Assert.Equal(early.GetRealPreferredHeight() + 2, early.Height);

            // Save closes the window.
            Find<Button>(form, "saveButton").PerformClick();
            Assert.Null(OpenForm("SyncNewFolderSelectionForm"));
        }

        [Fact]
        public void BringToFrontRaisesTheSelectionWindow()
        {
            SelectiveSyncUI ui = new SelectiveSyncUI();
            // The selection window opens first and the new-folder window second, and the window
            // opened second is expected to start above the first.
            ui.ShowSelectionForm(Session(), Tree(Sample), Callback);
            ui.ShowNewFolderSelectionForm(Session(), new FolderSyncInfoList(new[] { Tree("Music 20") }.ToList()));
            // DoEvents lets both windows reach the display before xwininfo reads the stacking
            // order.
            Application.DoEvents();
            Assert.True(StackedAbove("Skyfold Desktop App", "Driftbox"));

            // BringToFront must put the selection window back above the new-folder window.
            ui.BringToFront();
            Application.DoEvents();

            Assert.True(StackedAbove("Driftbox", "Skyfold Desktop App"));
        }
    }
}
