/*
 * Carries the product id, Amount, Recargo and FolVta for one transaction.
 */
namespace dorladex.mrRPM.Data
{
    public class RpmDoTransactionInfo
    {
        public int ProductId { get; set; }

        public double Amount { get; set; }

        public double Recargo { get; set; }

        public int FolVta { get; set; }
    }
}
