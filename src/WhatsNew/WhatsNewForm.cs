/*
 * Window that hosts WPF panels, each in a docked ElementHost registered by name. The constructor
 * creates the single WhatsNewPanel and shows it. ShowPanel hides every registered host and reveals
 * the named one, and if that host's child is an IWhatsNewControl it calls the child's OnShow. If
 * the lookup fails, ShowPanel closes the form instead. The panel's checkbox reaches the native
 * callback through OnDontShow, and closing disposes the hosts and then notifies WhatsNewUI.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Forms.Integration;

namespace TALRAREL.WhatsNew
{
    public partial class WhatsNewForm : Form
    {
        WhatsNewUI m_whatsNewUI;
        /// <summary>
        /// Names of the hosts added by CreatePanel; ShowPanel hides each one before revealing its
        /// target.
        /// </summary>
        List<string> m_panelNames;
        WhatsNewPanel m_whatsNewPanel;

        public WhatsNewForm(WhatsNewUI whatsNewUI)
        {
            m_whatsNewUI = whatsNewUI;
            m_panelNames = new List<string>();
            InitializeComponent();

            m_whatsNewPanel = new WhatsNewPanel(this);
            CreatePanel(m_whatsNewPanel, "whatsNewPanel");
            ShowPanel("whatsNewPanel");
        }

        /// <summary>
        /// Hosts the given WPF control in a hidden panel filling the form.
        /// </summary>
        private void CreatePanel(UIElement wpfControl, string hostName)
        {
            ElementHost host = new ElementHost();
            host.Name = hostName;
            // Starts hidden so that only ShowPanel decides which host is visible; the name set
            // above is the key that IndexOfKey finds.
            host.Visible = false;
            host.Child = wpfControl;
            host.Dock = DockStyle.Fill;
            this.Controls.Add(host);
            m_panelNames.Add(hostName);
        }

        public void OnDontShow(bool dontshow)
        {
            m_whatsNewUI.Callback.OnDontShowWhatsNew(dontshow);
        }

        private void ShowPanel(string panelName)
        {
            try
            {
                foreach (string name in m_panelNames)
                {
                    // IndexOfKey returns -1 for an unknown name, which makes the indexer throw,
                    // and the outer catch then closes the form.
                    this.Controls[this.Controls.IndexOfKey(name)].Visible = false;
                }
                this.Controls[this.Controls.IndexOfKey(panelName)].Visible = true;

                try
                {
                    // A failed cast or an error in OnShow is swallowed here, leaving the panel
                    // visible without closing the form.
                    ElementHost host = (ElementHost)this.Controls[this.Controls.IndexOfKey(panelName)];
                    IWhatsNewControl control = (IWhatsNewControl)host.Child;
                    if (control != null)
                    {
                        control.OnShow();
                    }
                }
                catch
                {
                }
            }
            catch
            {
                Close();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Removed controls are no longer disposed with the form, so each is disposed here.
            Control[] panels = new Control[this.Controls.Count];
            // The controls are copied before Clear because removing them empties the collection
            // that the loop needs.
            this.Controls.CopyTo(panels, 0);
            this.Controls.Clear();
            foreach (Control panel in panels)
            {
                panel.Dispose();
            }
            base.OnFormClosing(e);
            // Runs after the hosts are disposed; WhatsNewUI forwards it to the native callback.
            m_whatsNewUI.OnClose();
        }
    }
}
