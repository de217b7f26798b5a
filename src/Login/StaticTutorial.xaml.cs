/*
 * Shows a static tutorial whose launch button closes the login form and then opens a file explorer
 * at the root folder; any exception from either step is swallowed.
 */
using System.Windows;
using System.Windows.Controls;

namespace TALRAREL.Login
{
  /// <summary>
  /// Interaction logic for StaticTutorial.xaml
  /// </summary>
  public partial class StaticTutorial : UserControl
  {
    private LoginForm m_loginForm;

    public StaticTutorial(LoginForm loginForm)
    {
      m_loginForm = loginForm;
      InitializeComponent();
    }

    private void launchButton_Click(object sender, RoutedEventArgs e)
    {
      try
      {
        m_loginForm.Close();
        Session.Instance.OpenFileExplorerToRootFolder();
      }
      catch { }
    }
  }
}
