/*
 * Defines the HTTP contract of a relay service with nine POST operations, each on its own fixed
 * path. Every operation receives the raw request body as a Stream and returns a Message that the
 * implementation builds itself. As a result, no JSON object binding happens at this layer, and the
 * text passes through as is.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;

namespace EventTrigger_ReinitiateCalling
{
    /// <summary>
    /// Only POST is mapped, so these paths answer no other verb through this contract.
    /// </summary>
    [ServiceContract]
    public interface IService1
    {
        /// <summary>
        /// Bare is also the WebInvoke default for BodyStyle, so this operation binds its body the
        /// same way as the eight that leave it out.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/Activ_Fit", RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Bare, Method = "POST")]
        Message Activ_Fit(System.IO.Stream Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/ActiveCare", RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        Message ActiveCare(System.IO.Stream Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/Endorsement", RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        Message Endorsement(System.IO.Stream Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/FQ_ActiveAssure", RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        Message FQ_ActiveAssure(System.IO.Stream Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GenericPaymentStatus", RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        Message GenericPaymentStatus(System.IO.Stream Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GFB", RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        Message GFB(System.IO.Stream Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GHI", RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        Message GHI(System.IO.Stream Req1);

        [OperationContract]
        [WebInvoke(UriTemplate = "/GroupProtect", RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        Message GroupProtect(System.IO.Stream Req1);

        /// <summary>
        /// No UriTemplate here has path or query variables, so the body is the only input any
        /// operation receives.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "/SuperHealthTopUp", RequestFormat = WebMessageFormat.Json,
        ResponseFormat = WebMessageFormat.Json, Method = "POST")]
        Message SuperHealthTopUp(System.IO.Stream Req1);
    }


}
