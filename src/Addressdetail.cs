/*
 * Holds one address and its contact numbers as string properties with no logic; each starts as
 * null, and no value is checked.
 */
namespace EventTrigger_ReinitiateCalling
{
   public class Addressdetail
    {
        public string address_line_1 { get; set; }
        public string address_line_2 { get; set; }
        public string address_line_3 { get; set; }
        public string alternate_number { get; set; }
        public string city { get; set; }
        public string contact_type { get; set; }
        public string district_town { get; set; }
        public string email_id { get; set; }
        public string emergency_contact_number { get; set; }
        public string landline_number { get; set; }
        /// <summary>
        /// Because it is a string, pin_code and the number fields keep any leading zeros and are
        /// never parsed.
        /// </summary>
        public string pin_code { get; set; }
        public string state { get; set; }
        public string countryCode { get; set; }
        public string std_code { get; set; }
        public string whatsapp_number { get; set; }

        public string mobile_number { get; set; }
    }
}
