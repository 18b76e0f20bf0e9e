// Stand-in for WebOperationContext.CreateTextResponse(string, string, Encoding), which Mono's
// System.ServiceModel.Web lacks. It builds the reply the way Mono sends raw bodies: its internal
// RawMessage over the text's bytes, the raw body format, and the content type as a response property.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using System.Text;

namespace EventTrigger_ReinitiateCalling
{
    public static class WebOperationContextExtensions
    {
        static readonly Type RawMessage = typeof(WebOperationContext).Assembly
            .GetType("System.ServiceModel.Dispatcher.WebMessageFormatter+RawMessage", true);

        public static Message CreateTextResponse(this WebOperationContext context, string text, string contentType, Encoding encoding)
        {
            Stream body = new MemoryStream(encoding.GetBytes(text));
            Message message = (Message)Activator.CreateInstance(RawMessage,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { body }, null);
            message.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Raw));
            HttpResponseMessageProperty response = new HttpResponseMessageProperty();
            response.Headers[HttpResponseHeader.ContentType] = contentType;
            message.Properties.Add(HttpResponseMessageProperty.Name, response);
            return message;
        }
    }
}
