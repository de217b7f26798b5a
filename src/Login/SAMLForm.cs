/*
 * Loads the SAML login page in a web browser, with the email and a desktop caller marker in the
 * query string, and keeps the form hidden until a page finishes loading. When a loaded page's URL
 * carries the SAML response marker, the email, response, status code and status message are read
 * from page elements by id. The results go to LoginForm: a mismatch report if the returned email
 * differs from the one passed in, otherwise the received response. The form then closes itself,
 * with a flag set so the close is not reported as a user cancel.
 */
using System;
using System.Windows.Forms;

namespace TALRAREL.Login
{
  public partial class SAMLForm : Form
  {
    private LoginForm m_loginForm;
    private string    m_emailPassedIn;
    private bool      m_closedByCode;

    public SAMLForm(LoginForm loginForm, String email)
    {
      m_loginForm = loginForm;
      m_emailPassedIn = email;
      InitializeComponent();
      // The form stays hidden while the first page loads; webBrowser_DocumentCompleted shows it.
      this.Hide();
      this.Visible = false;
      String url = Session.Instance.GetUrlLink(LinkType.SAMLLoginPageURL);

      // The email is URL-encoded, so characters such as "+" or "&" cannot break the query string.
      url += "?email=" + Session.Instance.UrlEncodeParameter(email);
      url += "&caller=Desktop";
      Session.Instance.Log(String.Format("SAMLForm::SAMLForm: URL = {0}", url));
      webBrowser.Navigate(url);
    }

    private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
    {
      this.Visible = true;
      Show();

      Session.Instance.Log(String.Format("SAMLForm::webBrowser_DocumentCompleted: URL={0}", e.Url.ToString()));
      // Pages without this marker, such as the identity provider's sign-in pages, are only shown.
      if (e.Url.ToString().Contains("subAction=handleSamlResponse"))
      {
        HtmlElement emailAddressElement = webBrowser.Document.GetElementById("emailAddress");
        string      emailAddress = emailAddressElement.GetAttribute("value");

        HtmlElement samlResponseElement = webBrowser.Document.GetElementById("samlResponse");
        string      samlResponse = samlResponseElement.GetAttribute("value");

        HtmlElement samlStatusCodeElement = webBrowser.Document.GetElementById("samlStatusCode");
        string      samlStatusCode = samlStatusCodeElement.GetAttribute("value");

        HtmlElement samlStatusMsgElement = webBrowser.Document.GetElementById("samlStatusMsg");
        string      samlStatusMsg = samlStatusMsgElement.GetAttribute("value");


        if (String.Compare(m_emailPassedIn, emailAddress, StringComparison.OrdinalIgnoreCase) != 0)
        {
          m_loginForm.OnSAMLEmailAddressesDifferent(m_emailPassedIn, emailAddress);
        }
        else
        {

          m_loginForm.OnSAMLCertReceived(emailAddress, samlResponse, samlStatusCode, samlStatusMsg);
        }
        
        // This must be set before Close() so that SAMLForm_FormClosing skips
        // OnSAMLDialogClosedByUser.
        m_closedByCode = true;
        Close();
      }
    }

    private void SAMLForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Close() from code is also reported as UserClosing, so the close after a result is told apart.
      if (e.CloseReason == CloseReason.UserClosing && !m_closedByCode)
      {
        m_loginForm.OnSAMLDialogClosedByUser();
      }
    }


  }
}
