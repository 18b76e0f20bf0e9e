using System;
using System.Collections.Generic;
using System.Net;
using System.ServiceModel.Web;
using System.Text;
using System.Web.Script.Serialization;
using Xunit;

namespace EventTrigger_ReinitiateCalling.Tests
{
    /// <summary>
    /// Starts the backend stand-in at the tests' ApiBaseUrl and Service1 the way the host does.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public const string BackendPrefix = "http://127.0.0.1:9190/";
        public const string ServiceUrl = "http://localhost:8180/Service1.svc";
        /// <summary>
        /// Field initializers run in order, so the backend listens before Service1 opens.
        /// </summary>
        public HttpListener Backend = EventTrigger_ReinitiateCalling.Backend.Program.Listen(BackendPrefix);
        public WebServiceHost Host = EventTrigger_ReinitiateCalling.Host.Program.Start(ServiceUrl);

        public void Dispose()
        {
            // Backend is whichever listener the fixture holds now, including one restarted by a
            // test.
            Host.Close();
            Backend.Close();
        }
    }

    public class Service1Tests : IClassFixture<ServiceFixture>
    {
        /// <summary>
        /// The non-ASCII characters check that UTF-8 text survives both hops, since reply["body"]
        /// must match exactly.
        /// </summary>
        const string Body = "{\"policy_no\":\"P1\",\"customer_name\":\"José ₹\"}";
        readonly ServiceFixture fixture;

        public Service1Tests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// UploadString throws on a non-success status, so an error reply reaches a test only if
        /// Service1 answers with success. Every call also asserts the reply's content type.
        /// </summary>
        static string Post(string operation, string body, string accept = null)
        {
            using (WebClient client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                if (accept != null)
                    client.Headers[HttpRequestHeader.Accept] = accept;
                string reply = client.UploadString(ServiceFixture.ServiceUrl + "/" + operation, body);
                Assert.Equal("application/json; charset=utf-8", client.ResponseHeaders[HttpResponseHeader.ContentType]);
                return reply;
            }
        }

        static Dictionary<string, object> Json(string text)
        {
            return new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(text);
        }

        [Theory]
        [InlineData("ActiveCare", "/Retail_NB/activecare")]
        [InlineData("Endorsement", "/policy-endorsement/endorsement")]
        [InlineData("FQ_ActiveAssure", "/Retail_NB/activeassure")]
        [InlineData("GenericPaymentStatus", "/policy-groupnb/GenericPaymentStatus")]
        [InlineData("GFB", "/policy-groupnb/GFB")]
        [InlineData("GHI", "/policy-groupnb/GHI")]
        [InlineData("GroupProtect", "/policy-groupnb/GroupProtect")]
        [InlineData("SuperHealthTopUp", "/Retail_NB/superhealthtopup")]
        public void Operation_RelaysBodyToItsBackendPath(string operation, string path)
        {
            Dictionary<string, object> reply = Json(Post(operation, Body, "text/plain"));
            Assert.Equal(path, reply["path"]);
            Assert.Equal(Body, reply["body"]);
            Assert.Null(reply["accept"]);
        }

        [Theory]
        [InlineData("application/json")]
        [InlineData(null)]
        public void ActivFit_PassesTheCallersAcceptHeaderOn(string accept)
        {
            Dictionary<string, object> reply = Json(Post("Activ_Fit", Body, accept));
            Assert.Equal("/Retail_NB/activefit", reply["path"]);
            Assert.Equal(Body, reply["body"]);
            Assert.Equal(accept, reply["accept"]);
        }

        [Theory]
        [InlineData("GHI", "/policy-groupnb/GHI")]
        [InlineData("Activ_Fit", "/Retail_NB/activefit")]
        public void BackendErrorStatus_RelaysItsErrorBody(string operation, string path)
        {
            Dictionary<string, object> reply = Json(Post(operation, ""));
            Assert.Equal(path, reply["path"]);
            Assert.Equal("empty body", reply["error"]);
        }

        [Theory]
        [InlineData("GHI")]
        [InlineData("Activ_Fit")]
        public void NoBackend_RepliesWithTheFailuresMessage(string operation)
        {
            // The closed port refuses connections, and the reply must carry the failure's message.
            fixture.Backend.Close();
            try
            {
                Assert.Contains("refused", Post(operation, Body), StringComparison.OrdinalIgnoreCase);
            }
            finally
            {
                // The restart on the same prefix lets later tests and Dispose use a live listener.
                fixture.Backend = EventTrigger_ReinitiateCalling.Backend.Program.Listen(ServiceFixture.BackendPrefix);
            }
        }
    }
}
