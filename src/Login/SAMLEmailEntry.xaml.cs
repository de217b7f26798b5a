using System;

using System.Windows;
using System.Windows.Controls;

namespace TALRAREL.Login
{
  public partial class SAMLEmailEntry : UserControl
  {
    /// <summary>
    /// Owning form. Both buttons hand control back to it rather than changing screens themselves.
    /// </summary>
    private LoginForm m_loginForm;

    public SAMLEmailEntry(LoginForm loginForm)
    {
      InitializeComponent();
      m_loginForm = loginForm;
    }


    private void backButton_Click(object sender, RoutedEventArgs e)
    {
      m_loginForm.BackToLogin();
    }

    public void SetErrorMessage(String msg)
    {
      errorMessageLabel.Text = msg;
    }

    private void continueButton_Click(object sender, RoutedEventArgs e)
    {
      // Only an empty box is rejected. Whitespace or a malformed address is passed on unchanged.
      if (emailTextBox.Text.Length == 0)
      {
        this.SetErrorMessage("Please enter your email address.");
        return;
      }

      // This isn't well encapsulated -- we should not be responsible for setting this state in m_loginForm.
      // Generalizing to the equivalent of OnLogin will make this better and require less refactoring than to extend this
      // to be data-driven.
      m_loginForm.OnSAMLWithEmail(emailTextBox.Text, CurrentState.EmailEntryPanelWaitingForAuthModes);
    }


  }


}
