using System.Windows;
using System.Windows.Controls;
using System;


namespace TALRAREL.ProxySettings
{
    /// <summary>
    /// Interaction logic for ProxySettingsPanel.xaml
    /// </summary>
    public partial class ProxySettingsPanel : UserControl
    {
        private ProxySettingsForm m_parent;
        private ProxyData m_data;

        /// <summary>
        /// The proxy box is checked only when ProxyType matches "proxy" ignoring case, so "PROXY"
        /// counts but any other value, such as "direct", leaves it unchecked.
        /// </summary>
        public ProxySettingsPanel(ProxySettingsForm parent, ProxyData data )
        {
            this.InitializeComponent();

            this.m_parent = parent;
            this.m_data = data;

            this.useProxySettings.IsChecked = this.m_data.ProxyType.Equals("proxy",StringComparison.OrdinalIgnoreCase);

            this.addressTextBox.Text = this.m_data.Address;
            this.portTextBox.Text = this.m_data.Port;

            this.proxyAuthCheckBox.IsChecked = this.m_data.UseAuth;
            this.usernameTextBox.Text = this.m_data.AuthUsername;
            this.passwordTextBox.Password = this.m_data.AuthPassword;

            // Needed even though the Checked handlers call EnableFields, because a box that loads
            // unchecked raises no event and its dependent fields would keep their default enabled
            // state.
            this.EnableFields();
        }

        /// <summary>
        /// The credential fields are enabled only when both boxes are checked. Unchecking the proxy
        /// box disables them even while the auth box stays checked.
        /// </summary>
        private void EnableFields()
        {
            bool proxyOn = (this.useProxySettings.IsChecked.GetValueOrDefault() == true);
            bool authOn = (this.proxyAuthCheckBox.IsChecked.GetValueOrDefault() == true);
            if ( proxyOn == false )
            {
                authOn = false;
            }
            this.addressLabel.IsEnabled = proxyOn;
            this.addressTextBox.IsEnabled = proxyOn;
            this.portLabel.IsEnabled = proxyOn;
            this.portTextBox.IsEnabled = proxyOn;
            this.proxyAuthCheckBox.IsEnabled = proxyOn;

            this.usernameLabel.IsEnabled = authOn;
            this.usernameTextBox.IsEnabled = authOn;
            this.passwordLabel.IsEnabled = authOn;
            this.passwordTextBox.IsEnabled = authOn;
        }

        /// <summary>
        /// Reads every field whatever its enabled state, so the address, port and credentials are
        /// passed on even when the type is "direct" or auth is off.
        /// </summary>
        private ProxyData GetDataValues()
        {
            ProxyData data = new ProxyData();

            // ProxyType
            data.ProxyType = this.useProxySettings.IsChecked.GetValueOrDefault() == true ? "proxy" : "direct";

            data.Address = this.addressTextBox.Text;
            data.Port = this.portTextBox.Text;
            data.UseAuth = this.proxyAuthCheckBox.IsChecked.Value;
            data.AuthUsername = this.usernameTextBox.Text;
            data.AuthPassword = this.passwordTextBox.Password;

            return data;
        }

        /// <summary>
        /// If validation fails, the dialog stays open with the user's input. If it passes, the
        /// parent form saves and closes.
        /// </summary>
        private void okButton_Click(object sender, RoutedEventArgs e)
        {
            ProxyData data = this.GetDataValues();
            if (ValidateProxyData(data) == false)
            {
                return;
            }
            this.m_parent.SaveProxySettings(data);
        }

        /// <summary>
        /// Stops at the first failure and shows one message. Nothing is checked when the proxy is
        /// off, and the credentials are checked only when auth is also on. The port must be a number
        /// from 1 to 65535: "8080" passes, "80a" and "0" fail.
        /// </summary>
        private bool ValidateProxyData(ProxyData data)
        {
            bool proxyOn = (this.useProxySettings.IsChecked.GetValueOrDefault() == true);
            bool authOn = (this.proxyAuthCheckBox.IsChecked.GetValueOrDefault() == true);

            if (proxyOn)
            {
                // check the address text box
                if (data.Address.Length == 0)
                {
                    MessageBox.Show("Please enter the path to the host in the Address text box.");
                    return false;
                }

                // Port must be a long (TryParse checks the input and returns true if
                // the value is numeric, without throwing an error) in the TCP port range.
                long port;
                if (Int64.TryParse(data.Port, out port) == false || port < 1 || port > 65535)
                {
                    MessageBox.Show("The value of the port must be a number from 1 to 65535");
                    return false;
                }

                // If Authentication if turned on, check it too
                if (authOn)
                {
                    // check the user name text box
                    if (data.AuthUsername.Length == 0)
                    {
                        MessageBox.Show("Please enter a user name.");
                        return false;
                    }

                    // check the password box
                    if (data.AuthPassword.Length == 0)
                    {
                        MessageBox.Show("Please enter a password.");
                        return false;
                    }
                }
            }

            return true;
        }

        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Saves nothing. The close still reaches OnFormClosing, which reports to the host.
            this.m_parent.Close();
        }
        private void proxyAuthCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            this.EnableFields();
        }

        private void useProxySettings_Checked(object sender, RoutedEventArgs e)
        {
            this.EnableFields();
        }
        private void proxyAuthCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            this.EnableFields();
        }

        private void useProxySettings_Unchecked(object sender, RoutedEventArgs e)
        {
            this.EnableFields();
        }

    }
}
