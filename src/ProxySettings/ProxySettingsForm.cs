/*
 * Hosts the WPF ProxySettingsPanel inside a fixed WinForms dialog through an ElementHost that
 * fills the client area. The panel either saves, which forwards the data and then closes, or
 * closes directly. Every close passes through OnFormClosing, which reports a reason string to the
 * owning ProxySettingsUI.
 */
using System.Windows.Forms;

namespace TALRAREL.ProxySettings
{
    public partial class ProxySettingsForm : Form
    {
        private ProxySettingsUI m_parentUI;
        private string m_reasonForClosing;

        public ProxySettingsForm(ProxySettingsUI parent, ProxyData data)
        {
            m_parentUI = parent;
            // Starts empty so OnFormClosing can tell whether a reason was already set.
            m_reasonForClosing = "";
            
            InitializeComponent();

            System.Windows.Forms.Integration.ElementHost proxyControlHost = new System.Windows.Forms.Integration.ElementHost();
            proxyControlHost.Name = "proxyControlHost";
            proxyControlHost.Visible = true;
            proxyControlHost.Child = new ProxySettingsPanel(this, data);
            proxyControlHost.Dock = DockStyle.Fill;
            this.Controls.Add(proxyControlHost);
        }

        public void OnClose()
        {
            return;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Only a user close with no reason set becomes "UserClosing". Any other close reports
            // an empty string.
            if (m_reasonForClosing.Length == 0 && e.CloseReason == CloseReason.UserClosing)
            {
                m_reasonForClosing = "UserClosing";
            }

            base.OnFormClosing(e);

            // Runs after the base handler has raised FormClosing.
            m_parentUI.OnClose(m_reasonForClosing);
        }

        public void SaveProxySettings( ProxyData data )
        {
            // The data is forwarded before Close, so the caller receives the new settings before
            // the close notice.
            this.m_parentUI.SaveProxySettings(data);
            this.Close();
        }

        public void CloseProxyForm()
        {
            this.Close();
        }
    }
}
