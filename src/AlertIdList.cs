/*
 * Describes one alert entry as settable properties with no logic.
 */
namespace EventTrigger_ReinitiateCalling
{
    public class AlertIdList
    {
        public string alert_id { get; set; }
        public string comms_trigger_event { get; set; }
        public string alert_mode { get; set; }
        public string mobile_no { get; set; }
        public string email_id { get; set; }
        /// <summary>
        /// Typed object, unlike email_id, so any value or null fits here.
        /// </summary>
        public object cc_email_id { get; set; }
        public object bcc_email_id { get; set; }
    }
}
