using System;
using System.Configuration;
using Stubs;

namespace Tests
{
    /// <summary>
    /// Starts the stand-in server once in the test process, on the port that App.config points the DALs at.
    /// </summary>
    static class StandIn
    {
        static StubServer server;

        public static void Start()
        {
            lock (typeof(StandIn))
            {
                if (server == null)
                    server = new StubServer(new Uri(ConfigurationManager.AppSettings["TvRageUrl"]).Port);
            }
        }
    }
}
