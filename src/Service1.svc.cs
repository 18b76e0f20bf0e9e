/*
 * Relays JSON requests to a backend API. Each of the nine operations reads the whole incoming body
 * as text, posts it unchanged to its own fixed path under ApiBaseUrl, and returns whatever text
 * came back as a UTF-8 JSON reply. callApi does the POST for eight operations, and
 * callApiWithAccept, which also forwards an Accept value, does it for Activ_Fit. Both write either
 * the reply body or an error message into the ref string and return a success flag. The operations
 * ignore that flag and set no status code, so backend errors reach the caller as ordinary replies
 * carrying the error text.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Runtime.Serialization.Formatters.Binary;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Text;
using static System.Net.WebRequestMethods;
using System.Data;
using EventTrigger_ReinitiateCalling;
using System.Security.Cryptography;
using System.IO;

namespace EventTrigger_ReinitiateCalling
{
    /// <summary>
    /// Flat property bag in which amounts, dates and counts are all plain strings, so no numeric or
    /// date type is imposed on them.
    /// </summary>
    public class EventTrigger_Req
    {
        public string policy_id { get; set; }
        public string collected_amount { get; set; }
        public string event_type { get; set; }
        public List<AlertIdList> alert_id_list { get; set; }
        public string channel_id { get; set; }
        public string application_number { get; set; }
        public string total_refund_amount { get; set; }
        public string refund_amount { get; set; }
        public string date_of_refund_initiated { get; set; }
        public string refund_initiated_date { get; set; }
        public string date_of_refund_processed { get; set; }
        public string utr_no { get; set; }
        public string refund_rejection_date { get; set; }
        public string refund_procesed_date { get; set; }
        public string bank_rejection_reason { get; set; }
        public string processed_date { get; set; }
        public string bank_rejected_date { get; set; }
        public string date_of_refund_rejection { get; set; }
        public string rejected_bank_date { get; set; }
        public string date_of_receipting { get; set; }
        public string reason_for_rejection { get; set; }
        public string total_excess_amount { get; set; }
        public string proposal_no { get; set; }
        public string cancellation_reason { get; set; }
        public string policy_no { get; set; }
        public string bank_account_no { get; set; }
        public string bank_name { get; set; }
        public string card_no { get; set; }
        public string product_name { get; set; }
        public string proposal_full_name { get; set; }
        public string plan_name { get; set; }
        public string proposal_rejection_reason { get; set; }
        /// <summary>
        /// Typed as object, like the other object properties here, so it can hold a value of any
        /// shape and has no fixed structure to rely on.
        /// </summary>
        public object document_name1 { get; set; }
        public string excess_amount { get; set; }
        public string rejection_reason { get; set; }
        public string rejected_reason { get; set; }
        public string rejected_reason1 { get; set; }
        public string unutilised_amount { get; set; }
        public string total_excess_fund { get; set; }
        public string date_of_cancellation_request_received { get; set; }
        public string customer_name { get; set; }
        public string date_of_previous_intimation { get; set; }
        public string date_of_policy_cancellation { get; set; }
        public string sum_insured { get; set; }
        public string policy_start_date { get; set; }
        public string policy_end_date { get; set; }
        public string date_of_retention_request { get; set; }
        public string request_id { get; set; }
        public object credit_note_number { get; set; }
        public object lstPolicyCollectionDetails { get; set; }
        public string cancellation_request_date { get; set; }
        public string refund_rejection_reason { get; set; }
        public string payment_mode { get; set; }
        public string party_code_of_payee { get; set; }
        public string beneficiary_account_number { get; set; }
        public string ifsc_code { get; set; }
        public string beneficery_bank_name { get; set; }
        public string instrument_number { get; set; }
        public string orderno { get; set; }
        public string party_name_of_payee { get; set; }
        public string cheque_bounce_date { get; set; }
        public string cheque_bounce_reason { get; set; }
        public string relationship_Head_Manager_Email_Id { get; set; }
        public string intermediary_Email_id { get; set; }
        public string total_Gross_Premium { get; set; }
        public string accounting_refund_reason { get; set; }
        public List<Paymentdetail> paymentdetails { get; set; }
        public List<BranchDetail> branch_details { get; set; }
        public string claimNumber { get; set; }
        public string parentPolicyNumber { get; set; }
        public string title { get; set; }
        public string product_code { get; set; }
        public string registered_plan_name { get; set; }
        public string typeOfEntity { get; set; }
        public string cross_sale_reference_number { get; set; }
        public string active_health_version { get; set; }
        public object groupPolicyEntity { get; set; }
        public object claimObject { get; set; }
        public object cdBgStatement { get; set; }
        public GroupPolicyDetails groupPolicyDetails { get; set; }
        public List<object> claimDerivedParameter { get; set; }
        public string sales_Manager_Mobile { get; set; }
        public object collectionDetail { get; set; }
        public string cross_sale_Applicable { get; set; }
        public string number_of_combi_proposals { get; set; }
        public string sales_Manager_Email { get; set; }
        public string sales_Manager_Name { get; set; }
        public Metadata Metadata { get; set; }
        public ClickPssHeader ClickPss_Header { get; set; }
    }
    /// <summary>
    /// Every identifier here is a string, including CreationDateTime, which therefore keeps
    /// whatever text format it was given.
    /// </summary>
    public class Sender
    {
        public string LogicalID { get; set; }
        public string TaskID { get; set; }
        public string ReferenceID { get; set; }
        public string CreationDateTime { get; set; }
        public string TODID { get; set; }
    }

    public class MemberGetRealtimePremium
    {
        public string member_no { get; set; }
        public string member_code { get; set; }
        public string member_Name { get; set; }
        /// <summary>
        /// object rather than bool, so a flag sent as true, "Y" or 1 fits equally well.
        /// </summary>
        public object is_Proposer { get; set; }
    }
    public class GetRealTimePremium_Req
    {
        public string policyno { get; set; }
        public string renewalquoteno { get; set; }
        public string paymentstatus { get; set; }
        public string paymentDate { get; set; }
        public string paymentTime { get; set; }
        public string paymentAmount { get; set; }
        public string autoDebitFlag { get; set; }
        public string registrationStatus { get; set; }
        public string policyStatus { get; set; }
        public string paymentFailureReason { get; set; }
        public List<MemberGetRealtimePremium> memberGetRealtimePremium { get; set; }
    }
}

namespace EventTrigger_ReinitiateCalling
{
    /// <summary>
    /// Holds no per-request state; each operation builds its own outgoing request, so concurrent
    /// calls share only ApiBaseUrl and the process-wide TLS setting that every call resets.
    /// </summary>
    public class Service1 : IService1
    {
        /// <summary>
        /// Read once when the class is first used, and the fallback applies only when the key is
        /// absent. Every path below begins with a slash, so the configured value should not end
        /// with one: "base/" would produce "base//Retail_NB/activecare".
        /// </summary>
        static readonly string ApiBaseUrl = System.Configuration.ConfigurationManager.AppSettings["ApiBaseUrl"] ?? "https://apimuat.insurer.example";

        public Message Activ_Fit(System.IO.Stream Req1)
        {
            // Only this operation passes the caller's Accept header through to the backend; a
            // request without one yields null here, and callApiWithAccept then sets a null Accept on
            // the outgoing request.
            string type = WebOperationContext.Current.IncomingRequest.Headers["Accept"];
            string url = ApiBaseUrl + "/Retail_NB/activefit";
            string responseXML = "";
            // The reader assumes UTF-8 unless the body starts with a byte-order mark for another
            // encoding. ReadToEnd then holds the whole body in memory as one string.
            System.IO.StreamReader strreqbody = new System.IO.StreamReader(Req1);
            string request_data_whole = strreqbody.ReadToEnd();
            // The success flag is discarded; responseXML holds either the backend body or an error
            // message, and either is returned as is.
            callApiWithAccept(url, request_data_whole, ref responseXML, type);
            // The reply is labelled JSON even when responseXML holds a plain exception message
            // rather than JSON.
            return WebOperationContext.Current.CreateTextResponse(responseXML, "application/json; charset=utf-8", Encoding.UTF8);
        }
        /// <summary>
        /// Same relay as Activ_Fit but without Accept forwarding; HttpWebRequest sends no Accept
        /// header unless one is set.
        /// </summary>
        public Message ActiveCare(System.IO.Stream Req1)
        {
            string url = ApiBaseUrl + "/Retail_NB/activecare";
            string responseXML = "";
            System.IO.StreamReader strreqbody = new System.IO.StreamReader(Req1);
            string request_data_whole = strreqbody.ReadToEnd();
            callApi(url, request_data_whole, ref responseXML);
            return WebOperationContext.Current.CreateTextResponse(responseXML, "application/json; charset=utf-8", Encoding.UTF8);
        }

        /// <summary>
        /// Passes the body and reply through exactly as the retail operations do; only the backend
        /// path prefix differs.
        /// </summary>
        public Message Endorsement(System.IO.Stream Req1)
        {
            string url = ApiBaseUrl + "/policy-endorsement/endorsement";
            string responseXML = "";
            System.IO.StreamReader strreqbody = new System.IO.StreamReader(Req1);
            string request_data_whole = strreqbody.ReadToEnd();
            callApi(url, request_data_whole, ref responseXML);
            return WebOperationContext.Current.CreateTextResponse(responseXML, "application/json; charset=utf-8", Encoding.UTF8);
        }

        public Message FQ_ActiveAssure(System.IO.Stream Req1)
        {
            string url = ApiBaseUrl + "/Retail_NB/activeassure";
            string responseXML = "";
            System.IO.StreamReader strreqbody = new System.IO.StreamReader(Req1);
            string request_data_whole = strreqbody.ReadToEnd();
            callApi(url, request_data_whole, ref responseXML);
            return WebOperationContext.Current.CreateTextResponse(responseXML, "application/json; charset=utf-8", Encoding.UTF8);
        }

        public Message GenericPaymentStatus(System.IO.Stream Req1)
        {
            // The four group operations share the policy-groupnb prefix, but each writes its path
            // as a separate literal, so moving a backend route means editing each method.
            string url = ApiBaseUrl + "/policy-groupnb/GenericPaymentStatus";
            string responseXML = "";
            System.IO.StreamReader strreqbody = new System.IO.StreamReader(Req1);
            string request_data_whole = strreqbody.ReadToEnd();
            callApi(url, request_data_whole, ref responseXML);
            return WebOperationContext.Current.CreateTextResponse(responseXML, "application/json; charset=utf-8", Encoding.UTF8);
        }

        public Message GFB(System.IO.Stream Req1)
        {
            string url = ApiBaseUrl + "/policy-groupnb/GFB";
            string responseXML = "";
            System.IO.StreamReader strreqbody = new System.IO.StreamReader(Req1);
            string request_data_whole = strreqbody.ReadToEnd();
            callApi(url, request_data_whole, ref responseXML);
            return WebOperationContext.Current.CreateTextResponse(responseXML, "application/json; charset=utf-8", Encoding.UTF8);
        }

        public Message GHI(System.IO.Stream Req1)
        {
            string url = ApiBaseUrl + "/policy-groupnb/GHI";
            string responseXML = "";
            System.IO.StreamReader strreqbody = new System.IO.StreamReader(Req1);
            string request_data_whole = strreqbody.ReadToEnd();
            callApi(url, request_data_whole, ref responseXML);
            return WebOperationContext.Current.CreateTextResponse(responseXML, "application/json; charset=utf-8", Encoding.UTF8);
        }

        public Message GroupProtect(System.IO.Stream Req1)
        {
            string url = ApiBaseUrl + "/policy-groupnb/GroupProtect";
            string responseXML = "";
            System.IO.StreamReader strreqbody = new System.IO.StreamReader(Req1);
            string request_data_whole = strreqbody.ReadToEnd();
            callApi(url, request_data_whole, ref responseXML);
            return WebOperationContext.Current.CreateTextResponse(responseXML, "application/json; charset=utf-8", Encoding.UTF8);
        }

        public Message SuperHealthTopUp(System.IO.Stream Req1)
        {
            // Every operation except Activ_Fit goes through callApi, eight in all.
            string url = ApiBaseUrl + "/Retail_NB/superhealthtopup";
            string responseXML = "";
            System.IO.StreamReader strreqbody = new System.IO.StreamReader(Req1);
            string request_data_whole = strreqbody.ReadToEnd();
            callApi(url, request_data_whole, ref responseXML);
            return WebOperationContext.Current.CreateTextResponse(responseXML, "application/json; charset=utf-8", Encoding.UTF8);
        }

        /// <summary>
        /// Posts requestXML to url and reports through responseXML: the reply body on success, the
        /// error body on an HTTP error status, otherwise an exception message. It returns true only
        /// when GetResponse completes without throwing, which for HttpWebRequest means no error
        /// status.
        /// </summary>
        public static bool callApi(string url, string requestXML, ref string responseXML)
        {
            // This is a process-wide setting assigned on every call, so it limits all outgoing
            // connections in the process to TLS 1.2, not just this one.
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                httpRequest.Method = "POST";
                // A null proxy sends the request directly, bypassing any system or configured
                // default proxy.
                httpRequest.Proxy = null;
                httpRequest.ProtocolVersion = HttpVersion.Version11;
                httpRequest.ContentType = "application/json";
                // Must equal the number of bytes written below. A character count would undercount
                // multibyte text: "é" is 1 char but 2 UTF-8 bytes, and such a mismatch makes the
                // write or the request fail.
                httpRequest.ContentLength = Encoding.UTF8.GetByteCount(requestXML);
                // Five minutes in milliseconds, covering GetRequestStream and GetResponse; the
                // incoming call waits at least that long for a stalled backend.
                httpRequest.Timeout = 300000;
                using (Stream stream = httpRequest.GetRequestStream())
                {
                    if (stream == null)
                    { return false; }
                    byte[] bytes = Encoding.UTF8.GetBytes(requestXML);
                    stream.Write(bytes, 0, bytes.Length);
                }

                // The response and its reader are both disposed when the block ends, which
                // releases the connection.
                using (WebResponse httpResponse = httpRequest.GetResponse())
                using (StreamReader reader = new StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    responseXML = reader.ReadToEnd();
                }
                return true;
            }
            catch (WebException ex)
            {
                // An error status such as 400 or 500 arrives here with Response set, so the
                // backend's own error body is passed back: a 400 reply carrying a JSON error
                // object becomes responseXML unchanged.
                if (ex.Response != null)
                {
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseXML = reader.ReadToEnd();
                    }
                }
                else
                {
                    // No response at all, as with a DNS failure, refused connection or timeout.
                    // The inner exception's message is preferred when there is one.
                    responseXML = (ex.InnerException ?? ex).Message;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Catches failures outside the web layer. A base URL with a non-HTTP scheme makes
                // the HttpWebRequest cast throw InvalidCastException, and a malformed one makes
                // WebRequest.Create throw UriFormatException; either message becomes the reply.
                responseXML = (ex.InnerException ?? ex).Message;
                return false;
            }
        }

        /// <summary>
        /// Same flow and result contract as callApi plus the Accept header; the two bodies are
        /// otherwise identical, so a change to one usually belongs in the other.
        /// </summary>
        public static bool callApiWithAccept(string url, string requestXML, ref string responseXML, string acceptHeader)
        {
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;

            try
            {
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(url);
                httpRequest.Method = "POST";
                httpRequest.Proxy = null;
                httpRequest.ProtocolVersion = HttpVersion.Version11;
                httpRequest.ContentType = "application/json";
                // Set before the request stream is opened, because headers cannot change once
                // GetRequestStream has begun sending the request.
                httpRequest.Accept = acceptHeader;
                httpRequest.ContentLength = Encoding.UTF8.GetByteCount(requestXML);
                httpRequest.Timeout = 300000;


                using (Stream stream = httpRequest.GetRequestStream())
                {
                    if (stream == null)
                    { return false; }
                    byte[] bytes = Encoding.UTF8.GetBytes(requestXML);
                    stream.Write(bytes, 0, bytes.Length);
                }

                using (WebResponse httpResponse = httpRequest.GetResponse())
                using (StreamReader reader = new StreamReader(httpResponse.GetResponseStream(), System.Text.Encoding.UTF8))
                {
                    responseXML = reader.ReadToEnd();
                }
                return true;
            }
            catch (WebException ex)
            {
                // As in callApi, an error status yields the backend's body, so Activ_Fit callers
                // see the error text the backend sent.
                if (ex.Response != null)
                {
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream(), System.Text.Encoding.UTF8))
                    {
                        responseXML = reader.ReadToEnd();
                    }
                }
                else
                {
                    responseXML = (ex.InnerException ?? ex).Message;
                }
                return false;
            }
            catch (Exception ex)
            {
                // Returning false here, as on every failure path, changes nothing for Activ_Fit,
                // which ignores the flag.
                responseXML = (ex.InnerException ?? ex).Message;
                return false;
            }
        }

    }
}
