/*
 * Hosts Service1 through WCF's web programming model at the first argument, or a default base
 * address, and sleeps forever so the process keeps serving. Start opens the host and returns it
 * for the caller to close.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;

namespace EventTrigger_ReinitiateCalling.Host
{
    /// <summary>
    /// Does what IIS does for Service1.svc: hosts Service1 and keeps serving.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            WebServiceHost host = Start(args.Length > 0 ? args[0] : "http://localhost:8080/Service1.svc");
            Console.WriteLine("Service1 listening on " + host.BaseAddresses[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public static WebServiceHost Start(string baseAddress)
        {
            WebServiceHost host = new WebServiceHost(typeof(Service1), new Uri(baseAddress));
            // The mapper makes every request body arrive as a raw Stream.
            host.AddServiceEndpoint(typeof(IService1), new WebHttpBinding { ContentTypeMapper = new RawContentTypeMapper() }, "");
            host.Open();
            return host;
        }
    }
}
