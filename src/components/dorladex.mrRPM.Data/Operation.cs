/*
 * Lists the service operations; no values are given, so they are numbered from zero in the order
 * declared.
 */
namespace dorladex.mrRPM.Data
{
    public enum Operation
    {
        DoTransaction,
        GetAllProductsXml,
        GetAllProductsCsv,
        GetProductCategories,
        PrintReceipt,
        GetTransactionFromPeriod,
        SubmitPayNotification,
        CheckBalance
    }
}
