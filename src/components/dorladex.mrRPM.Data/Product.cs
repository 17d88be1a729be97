/*
 * Describes a product: up to three reference fields with their lengths and info texts, float
 * pricing figures, a category and a carrier.
 */
namespace dorladex.mrRPM.Data
{
    public class Product
    {
        /// <summary>
        /// Fits LiteDB's key convention of class name plus Id, so Upsert replaces products that
        /// have the same value and FindProduct looks them up by it.
        /// </summary>
        public int ProductId { get; set; }

        public string ProductName { get; set; }

        public string Reference1 { get; set; }

        public string Reference2 { get; set; }

        public string Reference3 { get; set; }

        public int LenghtRef1 { get; set; }

        public int LenghtRef2 { get; set; }

        public int LenghtRef3 { get; set; }

        public string Info1 { get; set; }

        public string Info2 { get; set; }

        public string Info3 { get; set; }

        public int OrderPriority { get; set; }

        public float ExtraChargeEndClient { get; set; }

        public float Amount { get; set; }

        public float FixedClientCommission { get; set; }

        public int CategoryId { get; set; }

        public int CarrierId { get; set; }

        public string CarrierName { get; set; }

        public string LegalInformation { get; set; }
    }
}
