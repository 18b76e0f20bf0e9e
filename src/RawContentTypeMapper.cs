using System.ServiceModel.Channels;

namespace EventTrigger_ReinitiateCalling
{
    /// <summary>
    /// Hands every request body to the operations as a raw Stream, whatever its content type.
    /// </summary>
    public class RawContentTypeMapper : WebContentTypeMapper
    {
        public override WebContentFormat GetMessageFormatForContentType(string contentType)
        {
            return WebContentFormat.Raw;
        }
    }
}
