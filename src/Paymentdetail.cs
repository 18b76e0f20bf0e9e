/*
 * Holds one payment or receipt record as settable properties with no logic, with cheque, card,
 * bank account and mandate values in one flat type. Amounts and dates are kept as strings, so code
 * that reads them must parse and validate them itself. Nothing here checks that the fields agree
 * with each other.
 */
namespace EventTrigger_ReinitiateCalling
{
    public class Paymentdetail
    {
        public string receipt_number { get; set; }
        public string application_number { get; set; }
        public string auth_approver_code { get; set; }
        public string auto_debit_consent { get; set; }
        public string bank_account_number { get; set; }
        public string bank_branch_loaction { get; set; }
        public string bank_branch_name { get; set; }
        public string bank_name { get; set; }
        public string card_holder_name { get; set; }
        public string cheque_type { get; set; }
        public string cheque_number { get; set; }
        public string cheque_date { get; set; }
        public string collection__date { get; set; }
        public string collection_method { get; set; }
        public string collection_mode { get; set; }
        public string collection_source { get; set; }
        /// <summary>
        /// Stored apart from bank_account_number, and this class never compares the two.
        /// </summary>
        public string confirm_account_number { get; set; }
        public string deposit_bank_type { get; set; }
        public string ifsc_code { get; set; }
        /// <summary>
        /// A string, so an amount such as 1500.50 stays as text and is not parsed here.
        /// </summary>
        public string instrument_amount { get; set; }
        public string instrument_date { get; set; }
        public string instrument_number { get; set; }
        /// <summary>
        /// Kept as text, so digits with leading zeros keep them.
        /// </summary>
        public string last_4_digit_of_card { get; set; }
        public string micr_code { get; set; }
        public string payer_id { get; set; }
        public string payer_name { get; set; }
        public string premium_deduction_consent { get; set; }
        public string receipt_type { get; set; }
        public string self_authorization { get; set; }
        public string system_source { get; set; }
        /// <summary>
        /// The only object-typed field in this class, so it may hold a number, a string or null.
        /// </summary>
        public object transaction_reference_number { get; set; }
        public string mandate_start_date { get; set; }
        public string mandate_end_date { get; set; }
        public string debit_reason { get; set; }
        public string mandate_cancellation_reason { get; set; }
        public string excess_amount { get; set; }
        public string receipt_status { get; set; }
    }
}
