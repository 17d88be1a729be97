/*
 * Builds a PrinterController for the given printer and loads its configuration and template by
 * deserializing two files. Each Print call turns the request, response and product into
 * placeholder values through VariablesManager and prints one receipt with them.
 */
using dorladex.mrRPM.Data;
using dorladex.Utils;
using static dorladex.Utils.FileUtils;
using static dorladex.Utils.Utils;

namespace dorladex.mrRPM.Receipt
{
    public class ReceiptManager
    {
        private PrinterController PrinterController { get; set; } 

        public ReceiptManager(string receiptConfigPath, string receiptTemplate, string printerName)
        {
            // The constructor validates the printer before the object initializer loads the two
            // files, so a bad printer name fails before any file is read.
            PrinterController = new PrinterController(printerName)
            {
                ReceiptConfiguration = LoadReceiptConfiguration(receiptConfigPath),
                ReceiptData = LoadReceiptData(receiptTemplate)
            };
        }

        public void Print(ResponseInfo response, RequestInfo request, Product product)
        {
            VariablesManager variablesManager = new VariablesManager()
            {
                Response = response,
                Product = product,
                Request = request
            };

            // Product must be non-null because VariablesManager reads it without a check; request
            // and response may be null.
            var variableValues = variablesManager.GetVariableValues();

            PrinterController.PrintReceipt(variableValues);
        }

        private ReceiptData LoadReceiptData(string receiptPath)
        {
            return Deserialize<ReceiptData>(LoadFile(receiptPath));
        }

        private ReceiptConfiguration LoadReceiptConfiguration(string receiptConfigPath)
        {
            return Deserialize<ReceiptConfiguration>(LoadFile(receiptConfigPath));
        }
    }
}
