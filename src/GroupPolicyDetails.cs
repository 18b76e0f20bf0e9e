/*
 * Holds group policy values with every property typed object, so each accepts any value and none
 * is parsed.
 */
using System.Collections.Generic;

namespace EventTrigger_ReinitiateCalling
{
    public class GroupPolicyDetails
    {
        public object groupPolicyNumber { get; set; }
        public object categoryNumber { get; set; }
        public object groupPolicyHolderName { get; set; }
        public object groupPolicyholderCode { get; set; }
        public object hrGridType { get; set; }
        public object groupPolicyStartDate { get; set; }
        public object groupPolicyEndDate { get; set; }
        /// <summary>
        /// Null until set, and holds untyped entries.
        /// </summary>
        public List<object> groupPolicyHolderAddressdetails { get; set; }
    }
}
