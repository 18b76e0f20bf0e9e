/*
 * Wraps a single Sender value, which stays null until assigned.
 */
namespace EventTrigger_ReinitiateCalling
{
    public class Metadata
    {
        public Sender Sender { get; set; }
    }
}
