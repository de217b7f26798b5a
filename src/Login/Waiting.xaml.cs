using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Timers;

namespace TALRAREL.Login
{
  /// <summary>
  /// This class is the panel that displays to show that the user has called a network API and we are waiting for a reply.
  /// </summary>
  public partial class Waiting : System.Windows.Controls.UserControl
  {

    public static Dictionary<System.Timers.Timer, Waiting> s_dictionary = new Dictionary< System.Timers.Timer, Waiting>();
    
   
    private LoginForm m_loginForm;

    private GifImage m_gifImage;

    public Waiting(LoginForm loginForm)
    {
      InitializeComponent();
      m_loginForm = loginForm;

        // The pack URI depends on the assembly name and on the GIF being embedded as a resource.
        System.Uri gifUri = new System.Uri(@"pack://application:,,,/ZalviRo;component/Images/RoundGreenProgress.gif", UriKind.Absolute);


        m_gifImage = new GifImage(gifUri);
        m_gifImage.Width = 31;
        m_gifImage.Height = 31;

        // Add to controls
        mainStackPanel.Children.Add(m_gifImage);

    }
  }
}
