/*
 * Wraps a SOAP authentication client for one account: login trades the account's API key for a
 * session ID, which logout, renewSession and validateSession then pass back to the same service.
 */
using System;
using TalreTo.Auth;
using TalreTo.bean;
using TalreTo.util;

namespace TalreTo.logic
{
    public class SessionManagerHelper
    {
        private  LDAccount ldConn;
        private  SoapAuthServiceService authService;

        public SessionManagerHelper(LDAccount ldconn)
        {
            this.ldConn = ldconn;
            // Every other method calls the client directly, so it is created here rather than on
            // first use.
            this.initServices();
        }

        private  void initServices()
        {
            try
            {
                authService = new SoapAuthServiceService();
                // The endpoint is the account URI joined with the relative path services/Auth.
                this.authService.Url = Util.UrlCombine(ldConn.Uri, "services/Auth");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public string login()
        {
            return authService.loginApiKey(ldConn.ApiKey);
        }

        public void logout(String sessionID)
        {
            authService.logout(sessionID);
        }

        internal void renewSession(string sessionID)
        {
            authService.renew(sessionID);
        }

        internal bool validateSession(string sessionID)
        {
            return authService.valid(sessionID);
        }
    }
}
