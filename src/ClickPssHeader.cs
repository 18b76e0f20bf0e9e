/*
 * Carries header values for one document as string properties with no checks.
 */
namespace EventTrigger_ReinitiateCalling
{
    public class ClickPssHeader
    {
        public string document_id { get; set; }
        public string delivery_channel { get; set; }
        /// <summary>
        /// member_count is a string, so code that reads it must parse any count.
        /// </summary>
        public string member_count { get; set; }
        public string source_system { get; set; }
        public string standard_zone { get; set; }
        public string transcript { get; set; }
        public string attachment { get; set; }
        public string go_green { get; set; }
        public string product_type { get; set; }
    }
}
