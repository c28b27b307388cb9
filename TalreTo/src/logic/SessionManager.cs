using System;
using TalreTo.bean;

namespace TalreTo.logic
{
    /// <summary>
    /// Holds the one server session of the process. A different account replaces it; GetSID logs
    /// in when there is no session and renews, or logs in again, when the server dropped it.
    /// </summary>
    public class SessionManager
    {
        private static NLog.Logger log = NLog.LogManager.GetCurrentClassLogger();
        private static SessionManager instance;

        private readonly LDAccount account;
        private readonly SessionManagerHelper helper;
        private string sid;

        private SessionManager(LDAccount account)
        {
            this.account = account;
            helper = new SessionManagerHelper(account);
        }

        public static SessionManager GetInstance(LDAccount account)
        {
            if (instance == null || instance.account.Uri != account.Uri || instance.account.ApiKey != account.ApiKey)
            {
                ShutDown();
                instance = new SessionManager(account);
            }
            return instance;
        }

        public string GetSID()
        {
            if (sid == null)
            {
                sid = helper.login();
            }
            else if (!helper.validateSession(sid))
            {
                try
                {
                    helper.renewSession(sid);
                }
                catch (Exception e)
                {
                    log.Debug(e, "The session could not be renewed");
                }
                if (!helper.validateSession(sid))
                    sid = helper.login();
            }
            return sid;
        }

        /// <summary>Logs the current session out; a failure is only logged.</summary>
        public static void ShutDown()
        {
            if (instance == null)
                return;
            try
            {
                if (instance.sid != null)
                    instance.helper.logout(instance.sid);
            }
            catch (Exception e)
            {
                log.Warn(e, "Logout failed");
            }
            instance = null;
        }
    }
}
