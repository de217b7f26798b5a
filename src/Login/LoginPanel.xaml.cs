using System;

using System.Windows;
using System.Windows.Controls;

namespace TALRAREL.Login
{
  /// <summary>
  /// The first panel of the login window: log in, log in with a workplace email, or sign up.
  /// </summary>
  public partial class LoginPanel : UserControl, ILoginControl
  {
    private LoginForm m_loginForm;

    public LoginPanel(LoginForm loginForm)
    {
      InitializeComponent();
      m_loginForm = loginForm;
    }

    public void SetCredentials(String email, String password)
    {
      emailTextBox.Text = email;
      passwordTextBox.Password = password;
    }

    public void SetErrorMessage(String msg)
    {
      errorMessageLabel.Text = msg;
    }

    private void continueButton_Click(object sender, RoutedEventArgs e)
    {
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
      m_loginForm.OnLogin(emailTextBox.Text, passwordTextBox.Password);
    }

    private void samlButton_Click(object sender, RoutedEventArgs e)
    {
      if (emailTextBox.Text.Length == 0)
      {
        m_loginForm.ShowSAMLEmailEntry("");
        return;
      }
      m_loginForm.OnSAMLWithEmail(emailTextBox.Text, CurrentState.LoginPanelSSOButtonWaitingForAuthModes);
    }

    private void signUpButton_Click(object sender, RoutedEventArgs e)
    {
      m_loginForm.ShowSignUp();
    }

    public void OnShow() //interface ILoginControl
    {
      emailTextBox.Focus();
    }
  }
}
