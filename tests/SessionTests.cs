/*
 * Checks session handling against a test server: the session id is reused until the server drops
 * it, then renewed, and shutdown ends it; a wrong key makes login and the connection test throw
 * SOAP faults.
 */
using System;
using System.Web.Services.Protocols;
using TalreTo.logic;
using Xunit;

namespace Tests
{
    public class SessionTests
    {
        [Fact]
        public void LogsInAndLogsInAgainAfterTheServerDroppedTheSession()
        {
            using (var server = Env.StartServer())
            {
                SessionManager manager = SessionManager.GetInstance(Env.Account(server));
                string sid = manager.GetSID();
                Assert.Equal(sid, manager.GetSID());
                // Once the server drops its sessions, the cached id is stale, so the next GetSID
                // must yield a new one.
                server.Store.DropSessions();
                string renewed = manager.GetSID();
                Assert.NotEqual(sid, renewed);
                Assert.True(server.Store.Sessions.ContainsKey(renewed));
                // ShutDown must end the renewed session on the server.
                SessionManager.ShutDown();
                Assert.False(server.Store.Sessions.ContainsKey(renewed));
            }
        }

        [Fact]
        public void AWrongApiKeyFails()
        {
            using (var server = Env.StartServer())
            {
                var account = Env.Account(server, "wrong");
                Assert.Throws<SoapException>(() => new SessionManagerHelper(account).login());
                Assert.Throws<SoapException>(() => new DocumentLogic(account).testConnection());
            }
        }
    }
}
