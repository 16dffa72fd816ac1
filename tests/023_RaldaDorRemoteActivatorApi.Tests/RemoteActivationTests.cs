using System;
using System.Net;
using System.Net.Sockets;
using RaldaDor.AADB2C;
using RaldaDor.RemoteActivatorApi;
using RaldaDor.RemoteActivatorApi.Errors;
using Xunit;

namespace RaldaDor.RemoteActivatorApi.Tests
{
    /// <summary>
    /// The remote activation against the refusing stand-in on loopback: the activation URL (the window's
    /// Url setting) and the sign-in authority (AzureIdentifiers.BaseAuthority) both point at it.
    /// </summary>
    public class RemoteActivationTests : IDisposable
    {
        private readonly HttpListener _server;
        private readonly string _url;

        public RemoteActivationTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = ActivationServer.Program.Start(port);
            _url = "http://127.0.0.1:" + port;
            // MSAL takes only an https authority.
            typeof(AuthenticationService).Assembly.GetType("RaldaDor.AADB2C.Definitions.AzureIdentifiers")
                .GetField("BaseAuthority")
                .SetValue(null, "https://127.0.0.1:" + port + "/tfp/{tenant}/{policy}/oauth2/v2.0/authorize");
        }

        public void Dispose()
        {
            _server.Close();
        }

        [Fact]
        public void SignIn_IsRefusedAsAFailureNotACancel()
        {
            var activator = new RemoteActivator(_url);

            var ex = Assert.Throws<AggregateException>(() => activator.SignInAsync().Wait());
            Assert.IsType<RemoteActivatorApiException>(ex.InnerException);
        }
    }
}
