using System;
using System.Linq;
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
            while (ActivationServer.Program.Requests.TryDequeue(out _)) { }
        }

        public void Dispose()
        {
            _server.Close();
        }

        private static bool AnyApiRequest()
        {
            return ActivationServer.Program.Requests.Any(r => r.Contains(" /api/"));
        }

        [Fact]
        public void SignIn_IsRefusedAsAFailureNotACancel()
        {
            var activator = new RemoteActivator(_url);

            var ex = Assert.Throws<AggregateException>(() => activator.SignInAsync().Wait());
            Assert.IsType<RemoteActivatorApiException>(ex.InnerException);
        }

        [Fact]
        public void ActivationList_IsRefusedAndNotAskedWithoutSignIn()
        {
            var activator = new RemoteActivator(_url);

            var ex = Assert.Throws<AggregateException>(() => activator.ActivationsAuthAsync("A").Wait());

            Assert.IsType<RemoteActivatorApiException>(ex.InnerException);
            // Refused at sign-in, before any request to the activation server.
            Assert.IsType<RaldaDor.AADB2C.Errors.AuthenticationException>(ex.InnerException.InnerException);
            Assert.False(AnyApiRequest());
        }

        [Fact]
        public void Activate_IsRefusedAndNotSentWithoutSignIn()
        {
            var activator = new RemoteActivator(_url);

            var ex = Assert.Throws<AggregateException>(() => activator.ActivateAuthAsync("1", "0000-0000-A5XX", "5").Wait());

            Assert.IsType<RemoteActivatorApiException>(ex.InnerException);
            // Refused at sign-in, before any request to the activation server.
            Assert.IsType<RaldaDor.AADB2C.Errors.AuthenticationException>(ex.InnerException.InnerException);
            Assert.False(AnyApiRequest());
        }
    }
}
