/*
 * COM-creatable entry point that opens a non-modal window and stores the native callback.
 * WhatsNewForm reads that callback through Callback to report the don't-show choice, and calls
 * OnClose when the window closes.
 */
using System;
using System.Runtime.InteropServices;

namespace TALRAREL.WhatsNew
{
    [ComVisible(true),
    Guid("E86FD266-B3DA-4CA4-BECB-B8AF021A9DEF"),
    ProgId("TALRAREL.WhatsNewUI"),
    ClassInterface(ClassInterfaceType.None)]
    public class WhatsNewUI : IWhatsNewUI
    {
        IWhatsNewUICallback m_callback;
        WhatsNewForm m_whatsNewForm;

        public void ShowWhatsNew(IWhatsNewUICallback callback)
        {
            m_callback = callback;
            // Each call builds a new form and replaces the stored reference.
            m_whatsNewForm = new WhatsNewForm( this );
            // Show returns at once, so the callback is reached later through OnClose.
            m_whatsNewForm.Show();
        }

        public IWhatsNewUICallback Callback
        {
            get
            {
                return m_callback;
            }
        }

        public void OnClose()
        {
            m_callback.OnClose();
        }
    }
}
