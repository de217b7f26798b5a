/*
 * Keeps the ISession passed most recently to SetSession in one static instance, so any code can
 * reach it through Session.Instance. Log.Write forwards to that session and does nothing while it
 * is null.
 */
namespace TALRAREL
{
    /**
     * Singleton class to provide access to session functionality.
     */
    public sealed class Session
    {
        public static void SetSession(ISession session)
        {
            s_instance.m_session = session;
        }

        public static ISession Instance
        {
            get { return s_instance.m_session; }
        }

        /// <summary>
        /// Created once when the type is first used, so Instance returns null until SetSession
        /// runs.
        /// </summary>
        static readonly Session s_instance = new Session();
        ISession m_session;
    }

    public sealed class Log
    {
        public static void Write(string msg)
        {
            if (Session.Instance != null)
            {
                Session.Instance.Log(msg);
            }
        }
    }
}
