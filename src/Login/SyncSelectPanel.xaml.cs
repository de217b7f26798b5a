/*
 * Lets the user choose between syncing everything and choosing folders in a Windows Forms tree
 * view, which is hosted in treeHost. The chosen radio button is tracked by its control Name, and
 * the tree is enabled only while a button other than sync-all is chosen. Continue calls
 * UserWantsToSyncAll or UpdateSelectiveSyncChoices on LoginForm. As the tree's callback, the panel
 * shows the total selected size.
 */
using System;

using System.Windows;
using System.Windows.Controls;

using System.Windows.Forms.Integration;



namespace TALRAREL.Login
{
  public partial class SyncSelectPanel : UserControl, ISyncFolderTreeCallback
  {
    private LoginForm          m_loginForm;
    private IFolderSyncInfo    m_syncInfo;
    private SyncFolderTreeView m_syncView;
    private String             m_lastClicked;


    public SyncSelectPanel(LoginForm loginForm)
    {
      m_loginForm = loginForm;

      // This default matches the sync-all button's Name, so Continue without a click picks
      // sync-all, in step with the tree starting disabled.
      m_lastClicked = "syncAllRadioButton";

      InitializeComponent();
      m_syncView = new SyncFolderTreeView();
      treeHost.Child = m_syncView;
      m_syncView.Enabled = false;
      m_syncView.Callback = this;
    }

    /// <summary>
    /// Gives the TreeView its data.
    /// </summary>
    public void SetFolderInfo(IFolderSyncInfo syncInfo)
    {
      // An exception from loading the hierarchy is logged and swallowed, after m_syncInfo has
      // already been set.
      try
      {
        m_syncInfo = syncInfo;

        m_syncView.SetFolderHierarchy(syncInfo);
      }
      catch
      {
        Log.Write("CATCH: SyncSelectPanel::SetFolderInfo");
      }
    }



    private void continueButton_Click(object sender, RoutedEventArgs e)
    {
      if (m_lastClicked == "syncAllRadioButton")
      {
        m_loginForm.UserWantsToSyncAll();
        return;
      }

      // Normally here we would take the state of the TreeView and hand it to the loginForm.
      // Since we don't present files/folders for selection in the QuickStart, there's nothing to do.

      m_loginForm.UpdateSelectiveSyncChoices();
    }

    private void RadioButtonClicked(object sender, RoutedEventArgs e)
    {
      RadioButton b = sender as RadioButton;

      // The checks here and in continueButton_Click compare against this Name, so the XAML names
      // must match exactly.
      m_lastClicked = b.Name;

      if (m_syncView != null)
      {
        if (m_lastClicked == "syncAllRadioButton")
        {
          m_syncView.Enabled = false;
        }
        else
        {
          m_syncView.Enabled = true;
        }
      }
    }

    public void OnMouseEnterTreeView(SyncFolderTreeView treeview)
    {

    }

    public void OnMouseLeaveTreeView(SyncFolderTreeView treeview)
    {

    }

    public void OnTotalSizeChanged(int totalSize)
    {
      // The byte count is formatted for display by Session.HumanReadableFileSize.
      sizeLabel.Text = String.Format("Total selected folder size: {0}",Session.Instance.HumanReadableFileSize((ulong)totalSize));
    }


  }
}
