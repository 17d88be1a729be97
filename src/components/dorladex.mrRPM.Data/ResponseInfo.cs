/*
 * Holds a service reply: code, message, date, provider authorization, legal text, six extra info
 * fields and the references sent back.
 */
using System;

namespace dorladex.mrRPM.Data
{
    public class ResponseInfo
    {
        /// <summary>
        /// Fits LiteDB's key convention of class name plus Id, so storing a response whose id
        /// already exists replaces the stored one.
        /// </summary>
        public int ResponseInfoId { get; set; }

        public string ResponseCode { get; set; }

        public string ResponseMessage { get; set; }

        public DateTime TransactionDate { get; set; }

        public string ProviderAuthorization { get; set; }

        public string LegalInformation { get; set; }

        public string AditionalInfo1 { get; set; }

        public string AditionalInfo2 { get; set; }

        public string AditionalInfo3 { get; set; }

        public string AditionalInfo4 { get; set; }

        public string AditionalInfo5 { get; set; }

        public string AditionalInfo6 { get; set; }

        public string Reference1 { get; set; }

        public string Reference2 { get; set; }

        public string Reference3 { get; set; }

        // El Id de la respuesta es el Id de la transacción del servicio.
        public int TransactionId
        {
            get { return ResponseInfoId; }
            set { ResponseInfoId = value; }
        }

        public bool IsClerkCodeExpired()
        {
            // The comparison is exact and case-sensitive, and a null ResponseCode does not match a
            // non-null constant.
            return ResponseCode == RPMServiceManager.RESPONSE_CLERK_CODE_EXPIRED;
        }
    }
}
