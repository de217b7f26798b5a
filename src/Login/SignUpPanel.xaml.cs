/*
 * Collects a name, an email, a password typed twice and agreement to the terms, then hands them to
 * LoginForm.OnNewUserInfoEntered. Checks run in a fixed order and stop at the first failure, whose
 * message is shown in the error label. The checkbox's Checked and Unchecked events keep the
 * agreement in a field. The terms link opens a configured URL in an external process, or the
 * link's own URL if none is configured.
 */
using System;
using System.Diagnostics;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;


namespace TALRAREL.Login
{
  public partial class SignUpPanel : UserControl, ILoginControl
  {
    private LoginForm m_loginForm;
    private bool      m_termsIsChecked;

    public SignUpPanel(LoginForm loginForm)
    {
      InitializeComponent();
      m_loginForm = loginForm;
      m_termsIsChecked = false;
    }

    private void continueButton_Click(object sender, RoutedEventArgs e)
    {
      // The name field is never checked, so an empty name is passed on.
      if (emailTextBox.Text.Length == 0)
      {
        this.SetErrorMessage("Please enter your email address.");
        return;
      }
      if (passwordTextBox.Password.Length == 0)
      {
        this.SetErrorMessage("Please enter a password.");
        return;
      }
      if (confirmPasswordTextBox.Password.Length == 0)
      {
        this.SetErrorMessage("Please confirm your password.");
        return;
      }
      // This runs only after both fields are known to be non-empty.
      if (passwordTextBox.Password != confirmPasswordTextBox.Password)
      {
        this.SetErrorMessage("The passwords are not the same.");
        return;
      }
      if (!m_termsIsChecked)
      {
        this.SetErrorMessage("You must agree to the Terms of Service before preceding.");
        return;
      }
      m_loginForm.OnNewUserInfoEntered(nameTextBox.Text, emailTextBox.Text, passwordTextBox.Password);

    }

    private void backButton_Click(object sender, RoutedEventArgs e)
    {
      m_loginForm.BackToChoose();
    }

    public void SetErrorMessage(String msg)
    {
      errorMessageLabel.Text = msg;
    }


    public void OnShow() //interface ILoginControl
    {
      nameTextBox.Focus();
    }

    private void termsOfServiceLink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      String url = Session.Instance.GetUrlLink(LinkType.TermsOfServiceURL);
      // A null or empty configured link falls back to the URI set on the hyperlink itself.
      if ((url == null) || (url.Length == 0))
      {
        url = e.Uri.AbsoluteUri;
      }

      System.Diagnostics.Process.Start(new ProcessStartInfo(url));
      // Marking the event handled keeps the hyperlink from also navigating on its own.
      e.Handled = true;
    }

    private void termsCheckBox_Checked(object sender, RoutedEventArgs e)
    {
      m_termsIsChecked = true;
    }

    private void termsCheckBox_Unchecked(object sender, RoutedEventArgs e)
    {
      m_termsIsChecked = false;
    }
  }
}
