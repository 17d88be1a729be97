/*
 * Holds the result of a payment notification: code, message and payment details, with amount and
 * date kept as strings and the carrier id as a short.
 */
namespace dorladex.mrRPM.Data
{
    public class PayNotificationResultInfo
    {
        public int PayNotificationResultInfoId { get; set; }

        public string PaymentId { get; set; }

        public string ResponseCode { get; set; }

        public string ResponseMessage { get; set; }

        public string Amount { get; set; }

        public string BankName { get; set; }

        public string Folio { get; set; }

        public string PaymentDate { get; set; }

        public string LastAccountDigits { get; set; }

        public string PaymentMethod { get; set; }

        public short CarrierId { get; set; }
    }
}
