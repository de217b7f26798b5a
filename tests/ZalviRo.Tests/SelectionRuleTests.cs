/*
 * Checks the folder tree's selection rules directly on a SyncFolderTreeView built outside any
 * window, then checks how SelectiveSyncUI's selection window closes. Each tree is loaded from
 * indented fixture lines giving a name, a size and flags such as synced, local or localfiles.
 * States are read as StateImageIndex values: 0 unselected, 1 selected and 2 partial. Each test
 * then checks the backing FolderSyncInfo to see whether a click was written back. The window tests
 * read the recorded callback calls and the session's output text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NativeHost;
using TALRAREL;
using Xunit;

namespace ZalviRo.Tests
{
    /// <summary>
    /// The rules the selection jobs rest on: initial states, spreading, the total size, which
    /// children are kept, the refusal for local content, and how the window closes.
    /// </summary>
    public class SelectionRuleTests : Fixture
    {
        /// <summary>
        /// Fills a bare tree view from the root, so the state and size rules are checked without
        /// showing any window.
        /// </summary>
        static SyncFolderTreeView Build(FolderSyncInfo root)
        {
            SyncFolderTreeView tree = new SyncFolderTreeView();
            tree.SetFolderHierarchy(root);
            return tree;
        }

        /// <summary>
        /// Returns each path's check state in the order given, so an expected array lines up with
        /// the paths; Node throws unless each name matches exactly one node.
        /// </summary>
        static int[] States(TreeView tree, params string[] paths)
        {
            return paths.Select(p => Node(tree, p).StateImageIndex).ToArray();
        }

        [Fact]
        public void InitialStatesFollowIsSyncedWithoutWritingBack()
        {
            FolderSyncInfo info = Tree("Top 1 synced", "  Quiet 1", "    Loud 1 synced", "  Mixed 1 synced", "    On 1 synced", "    Off 1");
            SyncFolderTreeView tree = Build(info);

            // An unsynced parent of synced children stays unselected; a synced one with an unsynced child is partial.
            Assert.Equal(new[] { 2, 0, 1, 2, 1, 0 }, States(tree, "Top", "Top/Quiet", "Top/Quiet/Loud", "Top/Mixed", "Top/Mixed/On", "Top/Mixed/Off"));
            // Setting the initial states must not write back through the folders, so the root,
            // Quiet and Off all keep an unchanged sync status.
            Assert.False(info.SyncStatusChanged() || Child(info, 0).SyncStatusChanged() || Child(info, 1, 1).SyncStatusChanged());
        }

        [Fact]
        public void ClicksSpreadDownToChildrenAndUpToParents()
        {
            FolderSyncInfo info = Tree("A 1 synced", "  B 1 synced", "    C 1 synced", "    D 1 synced");
            SyncFolderTreeView tree = Build(info);

            // Unselecting C makes B and A partial while D stays selected; B's folder stays synced
            // and only C's is cleared.
            ClickBox(tree, "A/B/C");
            Assert.Equal(new[] { 2, 2, 0, 1 }, States(tree, "A", "A/B", "A/B/C", "A/B/D"));
            Assert.True(Child(info, 0).IsSynced());
            Assert.False(Child(info, 0, 0).IsSynced());

            // Clicking the unselected C reselects it, and with every child selected again, B and A
            // return to full selection.
            ClickBox(tree, "A/B/C");
            Assert.Equal(new[] { 1, 1, 1, 1 }, States(tree, "A", "A/B", "A/B/C", "A/B/D"));

            // A partial folder is deselected by a click, and a partial parent stays partial.
            ClickBox(tree, "A/B/C");
            // B is partial after the click on C, so this click clears B and both of its children;
            // A keeps 2 though none of its children is selected.
            ClickBox(tree, "A/B");
            Assert.Equal(new[] { 2, 0, 0, 0 }, States(tree, "A", "A/B", "A/B/C", "A/B/D"));
            Assert.False(Child(info, 0, 1).IsSynced());

            // A click on the partial root clears the whole tree, the root folder included.
            ClickBox(tree, "A");
            Assert.Equal(new[] { 0, 0, 0, 0 }, States(tree, "A", "A/B", "A/B/C", "A/B/D"));
            Assert.False(info.IsSynced());

            // From all unselected, one click on the root selects every folder down the tree, D
            // included.
            ClickBox(tree, "A");
            Assert.Equal(new[] { 1, 1, 1, 1 }, States(tree, "A", "A/B", "A/B/C", "A/B/D"));
            Assert.True(Child(info, 0, 1).IsSynced());
        }

        [Fact]
        public void TotalSizeCountsSelectedFoldersThatAreNotLocal()
        {
            // Only Top 1000 and On 50 count, giving 1050. Off 400 is unselected, and Local 200 is
            // left out together with its synced child Under 30, so a folder under a local one adds
            // nothing.
            SyncFolderTreeView tree = Build(Tree("Top 1000 synced", "  Local 200 synced local", "    Under 30 synced", "  Off 400", "  On 50 synced"));

            Assert.Equal(1050, tree.TotalSize);
        }

        [Fact]
        public void ChildrenWithAnEmptyOrRepeatedNameAreLeftOut()
        {
            // The second Same and the entry with no name are dropped. The unsynced second Same
            // then cannot make Top partial, and the total is Top 1 plus Same 1, which gives 2.
            SyncFolderTreeView tree = Build(Tree("Top 1 synced", "  Same 1 synced", "  Same 2", "  5 synced"));

            Assert.Equal(new[] { "Same" }, Node(tree, "Top").Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { 1, 1 }, States(tree, "Top", "Top/Same"));
            Assert.Equal(2, tree.TotalSize);
        }

        [Fact]
        public void FoldersHoldingLocalContentRefuseToChange()
        {
            // Mine is local and unsynced, Notes holds local files, and Work and Top contain Mine;
            // Plain has neither and is never clicked.
            FolderSyncInfo info = Tree("Top 1 synced", "  Work 1 synced", "    Mine 1 local", "  Plain 1 synced", "  Notes 1 synced localfiles");
            SyncFolderTreeView tree = Build(info);

            foreach (string path in new[] { "Top", "Top/Work", "Top/Work/Mine", "Top/Notes" })
            {
                // Each click must open a box, whose text is returned once OK is pressed; a click
                // that opened none returns null and fails StartsWith.
                string message = AnswerMessageBox("OK", () => ClickBox(tree, path));
                Assert.StartsWith("You cannot unselect " + path.Split('/').Last() + " folder", message);
            }
            // After the refused clicks the states equal those at build time: Top and Work are
            // partial because Mine is unselected, and Notes is still selected.
            Assert.Equal(new[] { 2, 2, 0, 1, 1 }, States(tree, "Top", "Top/Work", "Top/Work/Mine", "Top/Plain", "Top/Notes"));
            // None of the refused clicks wrote back, so every folder keeps its loaded status.
            Assert.False(info.SyncStatusChanged() || Child(info, 0).SyncStatusChanged() || Child(info, 0, 0).SyncStatusChanged());
        }

        [Fact]
        public void SyncButtonAsksOnlyWhenPausedAndNoLeavesSyncPaused()
        {
            // Both passes share one fixture, so the recorded calls are cleared at the start of
            // each pass.
            foreach (bool paused in new[] { true, false })
            {
                Callback.Calls.Clear();
                new SelectiveSyncUI().ShowSelectionForm(Session(paused), Tree("Top 1 synced"), Callback);
                // OpenForm's SingleOrDefault throws if two selection windows are open, so the
                // second pass also relies on the first window having closed after its sync click.
                Form form = OpenForm("SyncSelectionForm");

                // No is pressed if a box opens; when sync is not paused, no box opens and the
                // returned text stays null.
                string question = AnswerMessageBox("No", () => Find<Button>(form, "syncFolders").PerformClick());

                Assert.Equal(paused, question != null);
                // A sync click reports OnOK, and then OnCancel as the window closes.
                Assert.Equal(new[] { "OnOK", "OnCancel" }, Callback.Calls);
            }
            // Answering No resumes nothing, and the unpaused pass has nothing to resume.
            Assert.DoesNotContain("ResumeSync", Output.ToString());
        }

        [Fact]
        public void ClosingTheWindowSendsOnlyOnCancel()
        {
            new SelectiveSyncUI().ShowSelectionForm(Session(), Tree("Top 1 synced"), Callback);

            // Closing without the sync button gives OnCancel alone, with no OnOK.
            OpenForm("SyncSelectionForm").Close();

            Assert.Equal(new[] { "OnCancel" }, Callback.Calls);
        }

        [Fact]
        public void ATreeThatFailsToBuildClosesTheWindowWithOnCancel()
        {
            // Every member of ThrowingFolder throws, so building the hierarchy fails inside
            // ShowSelectionForm instead of in the test.
            new SelectiveSyncUI().ShowSelectionForm(Session(), new ThrowingFolder(), Callback);

            Assert.Null(OpenForm("SyncSelectionForm"));
            Assert.Equal(new[] { "OnCancel" }, Callback.Calls);
            // The caught failure is logged to the session output, naming the method where it was
            // caught.
            Assert.Contains("CATCH: SyncSelectionForm::SetFolderHierarchy: closing", Output.ToString());
        }

        /// <summary>
        /// A folder whose members all throw InvalidOperationException, so the first call the tree
        /// makes on it fails.
        /// </summary>
        class ThrowingFolder : IFolderSyncInfo
        {
            public int BytesThisFolder() { throw new InvalidOperationException(); }
            public int BytesThisAndChildFolders() { throw new InvalidOperationException(); }
            public bool IsSynced() { throw new InvalidOperationException(); }
            public bool SyncStatusChanged() { throw new InvalidOperationException(); }
            public void SetIsSynced(bool isSynced) { throw new InvalidOperationException(); }
            public string FolderName() { throw new InvalidOperationException(); }
            public string LocalPath() { throw new InvalidOperationException(); }
            public bool IsShared() { throw new InvalidOperationException(); }
            public bool IsReadOnly() { throw new InvalidOperationException(); }
            public bool IsLocal() { throw new InvalidOperationException(); }
            public bool HasLocalFileContent() { throw new InvalidOperationException(); }
            public bool HasLocalChildFolders() { throw new InvalidOperationException(); }
            public int ChildFolderCount() { throw new InvalidOperationException(); }
            public IFolderSyncInfo ChildFolder(int index) { throw new InvalidOperationException(); }
        }
    }
}
