/*
 * WPF content of the window that holds its hosting form, so its close button can close that form
 * and each change of its checkbox goes through WhatsNewForm.OnDontShow.
 */
using System.Windows;
using System.Windows.Controls;

namespace TALRAREL.WhatsNew
{
    public partial class WhatsNewPanel : UserControl
    {
        WhatsNewForm m_whatsNewForm;

        public WhatsNewPanel(WhatsNewForm whatsNewForm)
        {
            m_whatsNewForm = whatsNewForm;
            InitializeComponent();
        }

        private void closeButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Closing runs the form's OnFormClosing, which disposes the host holding this
                // panel; any exception from it is swallowed.
                m_whatsNewForm.Close();
            }
            catch
            {
            }
        }

        private void DontShowMeCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Checked and unchecked each forward their own value, so the callback receives every
            // change of the checkbox.
            m_whatsNewForm.OnDontShow(true);
        }

        private void DontShowMeCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            m_whatsNewForm.OnDontShow(false);
        }
    }
}
