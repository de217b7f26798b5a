using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace TALRAREL.Login
{
    /// <summary>
    /// A WPF Image that plays the frames of a GIF in a loop.
    /// </summary>
    public class GifImage : Image
    {
        private GifBitmapDecoder m_decoder;
        private DispatcherTimer m_timer;
        private int m_frame;

        public GifImage(Uri uri)
        {
            m_decoder = new GifBitmapDecoder(uri, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
            Source = m_decoder.Frames[0];

            m_timer = new DispatcherTimer();
            m_timer.Interval = TimeSpan.FromMilliseconds(100);
            m_timer.Tick += OnTick;
            m_timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            m_frame = (m_frame + 1) % m_decoder.Frames.Count;
            Source = m_decoder.Frames[m_frame];
        }
    }
}
