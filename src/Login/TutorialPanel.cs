using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace TALRAREL.Login
{
  public partial class TutorialPanel : UserControl
  {
    private LoginForm m_loginForm;
    private String    m_localPath;

    public TutorialPanel(LoginForm loginForm)
    {
      try
      {

        m_loginForm = loginForm;
        InitializeComponent();
        browser.ScrollBarsEnabled = false;

      }

      // Can happen on XP (at least when running on the Mac).
      catch
      {
        Debug.Assert(false);
      }

      m_localPath = Session.Instance.GetInstallPath();
    }

    public void ShowTutorial()
    {
      // Builds a path such as "<install>\Ux\Tutorial.html", loaded from local disk.
      String url = m_localPath + "\\Ux\\Tutorial.html";

      // Without a web browser control (see the constructor) the static tutorial is shown instead.
      if (browser == null)
      {
        m_loginForm.ShowStaticTutorial();
        return;
      }

      browser.Navigate(url);
    }



    private void browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
      // The tutorial page signals the host through links to these exact hosts. The navigation is
      // cancelled so nothing loads. Subdomains do not match.
      if (e.Url.Host == "showstatic.minenex.com")
      {
        e.Cancel = true;
        m_loginForm.ShowStaticTutorial();
      }
      if (e.Url.Host == "minenex.com")
      {
        e.Cancel = true;
        m_loginForm.Close();
      }
    }


  }
}
