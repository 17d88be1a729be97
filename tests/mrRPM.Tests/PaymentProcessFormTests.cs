/*
 * Sells through the DoTransaction operation and its payment form, or through a manager directly,
 * then checks what the sale leaves behind: the response XML, the stub's records, the conciliation
 * CSV under RPMLogs beside the database, and the receipt text. RunWindow runs the operation while
 * a callback fills in the form; the callback returns false until ProcessButton is visible, and
 * true once it has typed and clicked. Each test calls Configure itself, since most need the
 * database path it returns.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dorladex.mrRPM.Data;
using Xunit;
using static dorladex.mrRPM.Tests.TestEnvironment;

namespace dorladex.mrRPM.Tests
{
    [Collection("mrRPM")]
    public class PaymentProcessFormTests
    {
        private readonly SaleServiceStub stub;

        public PaymentProcessFormTests(SaleServiceStub stub)
        {
            this.stub = stub;
        }

        /// <summary>
        /// Writes the request as XML with a surcharge of 10 and returns a controller for it; the
        /// response lands in target. For example, 350.5 gives a receipt showing 350.50 and, with
        /// the 10 added, 360.50.
        /// </summary>
        private static OperationController DoTransaction(int productId, double amount, int folVta, out string target)
        {
            var source = NewFile("venta.xml");
            File.WriteAllText(source, Utils.Utils.Serialize(new RpmDoTransactionInfo { ProductId = productId, Amount = amount, Recargo = 10, FolVta = folVta }));
            target = NewFile("respuesta.xml");
            return new OperationController(new[] { "DoTransaction", source, target });
        }

        private static void Type(string name, string text)
        {
            Find<TextBox>(name).Text = text;
        }

        [Fact]
        public void DoTransactionSellsWritesTheFilesAndPrintsTheReceipt()
        {
            var database = Configure(stub.Url);
            var controller = DoTransaction(201, 350.5, 7501, out var target);
            var started = DateTime.Now;

            RunWindow(controller.Process, () =>
            {
                // ?. turns a missing button into "not ready", so the callback waits for the form
                // instead of failing.
                if (Find<Button>("ProcessButton")?.Visible != true) return false;
                // Each reference is typed twice; the form compares entry and confirmation before
                // selling.
                Type("Reference1TextBox", "123456789012");
                Type("Reference1ConfirmationTextBox", "123456789012");
                Type("Reference2TextBox", "07");
                Type("Reference2ConfirmationTextBox", "07");
                Click("ProcessButton");
                return true;
            });

            var response = Utils.Utils.Deserialize<ResponseInfo>(File.ReadAllText(target));
            Assert.Equal("000", response.ResponseCode);
            // The trailing comma keeps a longer id that starts with this one from matching in the
            // stub's JSON records.
            Assert.Contains($"\"TransactionId\": {response.TransactionId},", stub.Records);

            // Single fails unless exactly one CSV exists anywhere under RPMLogs, so the folder
            // must hold only this sale's file.
            var conciliation = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(database), "RPMLogs"), "*.csv", SearchOption.AllDirectories).Single();
            Assert.StartsWith($"1001,\"123456789012\",\"07\",\"\",\"{response.ProviderAuthorization}\",", File.ReadAllText(conciliation));
            // The line ends with the quoted product name and the amount written with a point,
            // 350.5.
            Assert.EndsWith(",\"Pago CFE\",350.5", File.ReadAllText(conciliation));

            var receipt = PdfText(started);
            foreach (var text in new[] { "Pago CFE", "123456789012", "07", "350.50", "360.50", response.TransactionId.ToString(), response.ProviderAuthorization })
                Assert.Contains(text, receipt);
        }

        [Fact]
        public void TheConciliationLineKeepsItsColumnsWithCommasInTheNameOrTheCulture()
        {
            var database = Configure(stub.Url);
            var manager = CreateManager();
            manager.UpdateProducts();
            var sale = manager.DoTransaction(manager.CreateTransactionRequest(201, 123.5, 7502, "123456789012", "07", ""));
            var culture = CultureInfo.CurrentCulture;
            // es-ES writes decimals with a comma; finally restores the culture even when saving
            // throws, so later tests keep theirs.
            CultureInfo.CurrentCulture = new CultureInfo("es-ES");
            try
            {
                manager.SaveConciliationFile(sale, "Pago CFE, \"luz\"", 123.5);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            var conciliation = Directory.GetFiles(Path.Combine(Path.GetDirectoryName(database), "RPMLogs"), "*.csv", SearchOption.AllDirectories).Single();
            // Quotes in the name are doubled inside a quoted field, which keeps its comma from
            // splitting the column, and the amount stays 123.5 in spite of es-ES.
            Assert.EndsWith(",\"Pago CFE, \"\"luz\"\"\",123.5", File.ReadAllText(conciliation));
        }

        [Fact]
        public void PrintReceiptPrintsTheSaleAgain()
        {
            var database = Configure(stub.Url);
            var manager = CreateManager();
            manager.UpdateProducts();
            var sale = manager.DoTransaction(manager.CreateTransactionRequest(102, 100, 7601, "5598765432", "", ""));
            var started = DateTime.Now;

            new OperationController(new[] { "PrintReceipt", sale.TransactionId.ToString() }).Process();

            var receipt = PdfText(started);
            foreach (var text in new[] { "Movistar $100", "5598765432", "100.00", sale.TransactionId.ToString(), sale.ProviderAuthorization })
                Assert.Contains(text, receipt);
            // An id with no stored response throws instead of printing.
            Assert.Equal("No se encontró la respuesta con la transacción '999'.",
                Assert.Throws<Exception>(() => new OperationController(new[] { "PrintReceipt", "999" }).Process()).Message);
        }

        [Fact]
        public void AUsedFolioIsReplacedAMismatchedReferenceStopsTheSaleAndClosingCancels()
        {
            Configure(stub.Url);
            var manager = CreateManager();
            manager.UpdateProducts();
            manager.DoTransaction(manager.CreateTransactionRequest(101, 50, 7701, "5511111111", "", ""));
            // The number of sales the stub holds before the form runs; it must not change.
            var sales = stub.Count("PosTransactionId");
            var controller = DoTransaction(101, 50, 7701, out var target);

            RunWindow(controller.Process, () =>
            {
                if (Find<Button>("ProcessButton")?.Visible != true) return false;
                // Folio 7701 was used by the sale above, so the form must offer 1007701 instead.
                Assert.Equal("1007701", Find<TextBox>("PosTransactionIdTextBox").Text);
                Type("Reference1TextBox", "5522222222");
                // The confirmation differs in its last digit, so the form must refuse to sell and
                // show the error.
                Type("Reference1ConfirmationTextBox", "5522222223");
                Click("ProcessButton");
                return true;
            }, ErrorShownThenClose("Número celular y la confirmación son diferentes."));

            Assert.Equal(sales, stub.Count("PosTransactionId"));
            // Closing the form after the error writes a response with code 9** rather than a sale.
            Assert.Equal("9**", Utils.Utils.Deserialize<ResponseInfo>(File.ReadAllText(target)).ResponseCode);
        }
    }
}
