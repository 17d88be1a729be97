/*
 * Records a transaction request sent from a point of sale.
 */
namespace dorladex.mrRPM.Data
{
    public class RequestInfo
    {
        public double Amount { get; set; }

        public string ClerkCode { get; set; }

        public int ClientId { get; set; }

        public int PosId { get; set; }

        public int PosTransactionId { get; set; }

        public int ProductId { get; set; }

        public string Reference1 { get; set; }

        public string Reference2 { get; set; }

        public string Reference3 { get; set; }

        public int StoreId { get; set; }

        /// <summary>
        /// FindRequest matches on this field, which links the request to the ResponseInfo whose
        /// TransactionId has the same value.
        /// </summary>
        public int ResponseTransactionId { get; set; }
    }
}
