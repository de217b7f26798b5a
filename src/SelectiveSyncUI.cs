using System;
using System.Runtime.InteropServices;

namespace TALRAREL
{
    /**
     * Class to allow native code to invoke private windows form.
     */
    [ComVisible(true),
    Guid("B7731C20-BA93-4969-9256-AAB16BBC09DD"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISelectiveSyncUI
    {
        void ShowSelectionForm(ISession session, IFolderSyncInfo folderInfo, ISelectiveSyncCallback callback);
        void ShowNewFolderSelectionForm(ISession session, IFolderSyncInfoList folderInfoList);
        void BringToFront();
    }

    /// <summary>
    /// Native code creates this through its ProgId. ClassInterfaceType.None means it is reachable
    /// only through ISelectiveSyncUI.
    /// </summary>
    [ComVisible(true),
    Guid("27471674-2AFE-4167-B20F-AA54AF29048D"),
    ProgId("TALRAREL.SelectiveSyncUI"),
    ClassInterface(ClassInterfaceType.None)]
    public class SelectiveSyncUI : ISelectiveSyncUI
    {
        SyncSelectionForm m_syncSelectionForm = null;
        SyncNewFolderSelectionForm m_syncNewFolderSelectionForm = null;
        ISelectiveSyncCallback m_callback;
        ISession m_session = null;

        /// <summary>
        /// Shows the sync selection form for the given folder hierarchy.
        /// </summary>
        public void ShowSelectionForm(ISession session, IFolderSyncInfo folderInfo, ISelectiveSyncCallback callback)
        {
            // The session is published before the form is built because the form and its tree log
            // and format sizes through Session.Instance.
            m_session = session;
            Session.SetSession(m_session);
            m_callback = callback;

            // Exceptions are logged on the passed session and not rethrown, so the native caller
            // sees a normal return.
            try
            {
                // show the sync selection form; it is shown before the tree is built, so a failed
                // build closes a real window and its OnFormClosing sends OnCancel
                m_syncSelectionForm = new SyncSelectionForm( this );
                m_syncSelectionForm.Show();
                m_syncSelectionForm.SetFolderHierarchy( folderInfo );
            }
            catch ( Exception e )
            { 
                session.Log(e.Message);
                session.Log(e.Source);
                session.Log(e.StackTrace);
            }
        }

        /// <summary>
        /// Unlike ShowSelectionForm, this leaves Session.Instance and the callback as they were.
        /// </summary>
        public void ShowNewFolderSelectionForm(ISession session, IFolderSyncInfoList folderInfoList)
        {
            // shown before the list is built, so each tree measures its rows in a laid-out window
            m_syncNewFolderSelectionForm = new SyncNewFolderSelectionForm();
            m_syncNewFolderSelectionForm.Show();
            m_syncNewFolderSelectionForm.SetFolderHierarchyList(folderInfoList);

        }

        /// <summary>
        /// Brings the open selection form to front.
        /// </summary>
        public void BringToFront()
        {
            // When both forms have been shown, the selection form is the one raised.
            if (m_syncSelectionForm != null)
            {
                m_syncSelectionForm.BringToFront();
            }
            else if ( m_syncNewFolderSelectionForm != null )
            {
                m_syncNewFolderSelectionForm.BringToFront();
            }
        }

        /// <summary>
        /// m_callback is set only by ShowSelectionForm, so these rely on that call having run
        /// first.
        /// </summary>
        public void OnOK()
        {
            m_callback.OnOK();
        }
        public void OnCancel()
        {
            m_callback.OnCancel();
        }
    }
}
