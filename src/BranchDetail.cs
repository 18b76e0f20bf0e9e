/*
 * Describes one branch by name, code and type, plus a list of Addressdetail records.
 */
using System.Collections.Generic;

namespace EventTrigger_ReinitiateCalling
{
   public class BranchDetail
    {
        public string type_of_branch { get; set; }
        public string branch_name { get; set; }
        public string branch_code { get; set; }
        public List<Addressdetail> addressdetails { get; set; }
    }
}
