/*
 * Runs OperationController the way its command line does, with an argument array naming an
 * operation and usually a target file, against the stub sale service. Each test then checks the
 * file written or the message of the exception thrown. The stub is shared with every class in the
 * mrRPM collection, so sales made elsewhere change its balances and records.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using dorladex.mrRPM.Data;
using Xunit;
using static dorladex.mrRPM.Tests.TestEnvironment;

namespace dorladex.mrRPM.Tests
{
    /// <summary>
    /// Being in this collection keeps these tests from running in parallel with others that use the
    /// same stub, and lets xUnit pass the stub to the constructor.
    /// </summary>
    [Collection("mrRPM")]
    public class OperationControllerTests
    {
        private readonly SaleServiceStub stub;

        public OperationControllerTests(SaleServiceStub stub)
        {
            this.stub = stub;
            // xUnit builds a new instance for each test, so this points every test at the stub;
            // tests that need the database path call Configure again for its return value.
            Configure(stub.Url);
        }

        [Fact]
        public void InvalidArgumentsGiveTheCodesMessages()
        {
            var existing = NewFile("exists.txt");
            File.WriteAllText(existing, "");

            // One rejection per line: an unknown operation, too few arguments, too many for
            // GetAllProductsCsv, and a target that already exists. The messages are compared
            // exactly, Spanish and English alike.
            Assert.Equal("'Recargar' es una opción inválida.", Assert.Throws<Exception>(() => new OperationController(new[] { "Recargar", "x" })).Message);
            Assert.Equal("Invalid number of arguments.", Assert.Throws<Exception>(() => new OperationController(new[] { "CheckBalance" })).Message);
            Assert.Equal("Número de argumentos inválido para GetAllProductsCsv.", Assert.Throws<Exception>(() => new OperationController(new[] { "GetAllProductsCsv", "a", "b" })).Message);
            Assert.Equal("Target file already exists.", Assert.Throws<Exception>(() => new OperationController(new[] { "CheckBalance", existing })).Message);
        }

        [Fact]
        public void GetAllProductsXmlWritesTheProductsWithTheirCarrierNames()
        {
            var xml = File.ReadAllText(Run("GetAllProductsXml", NewFile("products.xml")));
            var products = Utils.Utils.Deserialize<Product[]>(xml);

            // Assert.Equal compares sequences in order, so the products must come out as 101, 102,
            // 201, each with its carrier name in the same position.
            Assert.Equal(new[] { 101, 102, 201 }, products.Select(p => p.ProductId));
            Assert.Equal(new[] { "Telcel", "Movistar", "CFE" }, products.Select(p => p.CarrierName));
        }

        [Fact]
        public void GetAllProductsCsvWritesTheProductsAndStoresThemWithTheDaysSync()
        {
            var database = Configure(stub.Url);
            var lines = File.ReadAllLines(Run("GetAllProductsCsv", NewFile("products.csv")));

            Assert.Equal("ProductId,ProductName,OrderPriority,ExtraChargeEndClient,Amount,FixedClientCommission,CategoryId,CarrierId,CarrierName,FixAmount", lines[0]);
            Assert.Equal("201,\"Pago CFE\",3,10,0,0,2,3,\"CFE\",0", lines[3]);
            var db = new Persistence.PersistenceLiteDB(database, "10");
            Assert.Equal("Telcel $50", db.FindProduct(101).ProductName);
            // A sync time within the last minute shows that this run stored the products, not an
            // earlier one.
            Assert.True(db.FindLastSync(Persistence.SyncFactory.ProductSyncId) > DateTime.Now.AddMinutes(-1));
        }

        [Fact]
        public void GetProductCategoriesWritesTheCategoriesCsv()
        {
            var lines = File.ReadAllLines(Run("GetProductCategories", NewFile("categories.csv")));

            Assert.Equal(3, lines.Length);
            Assert.StartsWith("1,\"Tiempo aire\",", lines[1]);
            Assert.EndsWith(",\"servicios.png\"", lines[2]);
        }

        [Fact]
        public void GetTransactionFromPeriodWritesTheSalesOfThePeriod()
        {
            var manager = CreateManager();
            manager.UpdateProducts();
            var sale = manager.DoTransaction(manager.CreateTransactionRequest(102, 100, 7301, "5512345678", "", ""));
            var today = DateTime.Today.ToString("yyyyMMdd");

            var lines = File.ReadAllLines(Run("GetTransactionFromPeriod", today, today, "1", NewFile("sales.csv")));
            // Matching the id followed by a comma keeps a row for id 123 from matching a sale with
            // id 12.
            var row = lines.Single(l => l.StartsWith($"{sale.TransactionId},"));
            Assert.Contains("\"Movistar $100\",\"Movistar\",100,100,", row);
            Assert.Contains(",7301,\"5512345678\",", row);
            // Skip(1) drops the header; the same sale must not show when "2" replaces "1" as the
            // third argument.
            Assert.Empty(File.ReadAllLines(Run("GetTransactionFromPeriod", today, today, "2", NewFile("sales.csv"))).Skip(1).Where(l => l.StartsWith($"{sale.TransactionId},")));
        }

        [Fact]
        public void CheckBalanceWritesALineForEachBag()
        {
            var lines = File.ReadAllLines(Run("CheckBalance", NewFile("balance.txt")));

            Assert.Equal(2, lines.Length);
            Assert.StartsWith("Tiempo aire: ", lines[0]);
            Assert.StartsWith("Servicios: ", lines[1]);
            // The balance is read from the stub's records instead of being fixed, since sales on
            // the shared stub lower it. :C uses the current culture, so a balance of 1234.5 under
            // en-US is expected as "Servicios: $1,234.50".
            var balance = Regex.Match(stub.Records, "\"ProviderName\": \"Servicios\",\\s*\"Balance\": ([0-9.]+)").Groups[1].Value;
            Assert.Equal($"Servicios: {decimal.Parse(balance, CultureInfo.InvariantCulture):C}", lines[1]);
        }
    }
}
