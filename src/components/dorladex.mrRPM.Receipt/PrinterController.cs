/*
 * Holds a printer name that is validated when the object is built, plus a receipt template and a
 * configuration. PrintReceipt passes all of these, with the caller's placeholder values, to a new
 * PrintReceipt renderer. The constructor throws if the name is blank or PrinterSettings does not
 * accept it as a valid printer. ReceiptConfiguration and ReceiptData are assigned afterwards by
 * the owner and are checked only when printing. GenerateDefaultFiles builds a sample template and
 * passes it to XmlCleanSerialize.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using static dorladex.Utils.Utils;

namespace dorladex.mrRPM.Receipt
{
    public class PrinterController
    {
        public string PrinterName { get; private set; }

        public ReceiptConfiguration ReceiptConfiguration { get; set; }

        public ReceiptData ReceiptData { get; set; }

        public PrinterController(string printerName)
        {
            SetPrinterName(printerName);
        }

        private void SetPrinterName(string printerName)
        {
            EnsurePrinterNameIsValid(printerName);
            PrinterName = printerName;
        }

        private void EnsurePrinterNameIsValid(string printerName)
        {
            if (string.IsNullOrWhiteSpace(printerName))
            {
                throw new ArgumentNullException(nameof(printerName));
            }

            EnsurePrinterExists(printerName);
        }

        private static void EnsurePrinterExists(string printerName)
        {
            // This PrinterSettings is used only to ask IsValid. The name is checked again in
            // PrintReceipt.SetPrinterName at print time.
            PrinterSettings printer = new PrinterSettings();
            printer.PrinterName = printerName;
            if (!printer.IsValid)
            {
                // The exception names the PrinterName property rather than the parameter. It wraps
                // an InvalidPrinterException that carries the rejected settings.
                throw new ArgumentException($"Invalid Printer '{printerName}'", nameof(PrinterName),
                    new InvalidPrinterException(printer));
            }
        }

        /// <summary>
        /// The sample shows the template syntax: bracketed names are substituted at print time, and
        /// the last merchant row uses the two-column form.
        /// </summary>
        private void GenerateDefaultFiles()
        {
            ReceiptData = new ReceiptData
            {
                Header =
                    new[]
                    {
                        new Row("ENTERPRISE COMPANY, INC."),
                        new Row("123 Sesame Street"),
                        new Row("BEVERLY HILLS, CA 90210"),
                        new Row("(555) 321-1234"),
                        new Row()
                    },
                DataSections =
                    new[]
                    {
                        new DataSection()
                        {
                            Name = "EDC Section",
                            Rows =
                                new[]
                                {
                                    new Row() {Text = new string('-', 40)},
                                    new Row() {Text = "Date/Time:     [DATE_TIME]"}
                                }
                        },
                        new DataSection()
                        {
                            Name = "Merchant Section",
                            Rows =
                                new[]
                                {
                                    new Row() {Text = "PURCHASE"},
                                    new Row() {Text = "[RESULT_TXT]"},
                                    new Row(),
                                    new Row() {Columns = new[] {new Column("PURCHASE:"), new Column("[AMOUNT]")}}
                                }
                        }
                    },
                Footer =
                    new[]
                    {
                        new Row(),
                        new Row("Cardmember acknowledges receipt of"),
                        new Row("goods and/of services in the amount"),
                        new Row("of the total shown hereon and agrees"),
                        new Row("to perform the obligaions set forth"),
                        new Row("by cardmeber's agreement with issuer"),
                        new Row(),
                        new Row(),
                        new Row("Signature: " + new string('-', 20))
                    }
            };

            XmlCleanSerialize(ReceiptData);

            var receiptConfiguration = new ReceiptConfiguration
            {
                Font = "Arial",
                FontSize = 9
            };
        }

        /// <summary>
        /// A fresh renderer per call means no cursor or font state carries over between receipts.
        /// variableValues may be null, and then placeholders print as written.
        /// </summary>
        public void PrintReceipt(Dictionary<string, string> variableValues)
        {
            if (ReceiptConfiguration == null)
            {
                throw new ArgumentNullException(nameof(ReceiptConfiguration));
            }

            if (ReceiptData == null)
            {
                throw new ArgumentNullException(nameof(ReceiptData));
            }

            try
            {
                new PrintReceipt()
                {
                    PrinterName = PrinterName,
                    Config = ReceiptConfiguration,
                    Receipt = ReceiptData,
                    VariableValues = variableValues
                }.Print();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
    }
}
