/*
 * Turns command-line arguments into one operation with its parameters, then runs that operation
 * against the web service and writes the result to a file or opens a form. The constructor loads
 * the shared configuration, parses the operation name and checks the argument count and values for
 * that operation, throwing an exception with a message on any bad input. Process must be called
 * after a successful construction: it branches on the stored operation and calls one handler. Most
 * handlers get an RPMServiceManager from CreateManager and write CSV, XML or text lines to
 * TargetFile.
 */
using dorladex.mrRPM.Properties;
using dorladex.mrRPM.Receipt;
using dorladex.mrRPM.RPMWebService;
using dorladex.Utils;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace dorladex.mrRPM
{
	using mrRPM.Data;

	public class OperationController
	{
		/// <summary>
		/// Set once from the first argument in the constructor; Process branches on it, so it
		/// decides which other properties are filled.
		/// </summary>
		private Operation Operation;

		public OperationController(string[] args)
		{
			// Loaded before any argument check, so Config is set even when the constructor later
			// throws; being static, every construction reloads it for all users.
			Config = ConfigHelper.LoadConfig();

			// Rejects a blank path or a file that already exists, so no operation overwrites an
			// earlier output; an existing target still fails even when only the directory was
			// wrong.
			void EnsureTargetFileIsValid()
			{
				if (string.IsNullOrWhiteSpace(TargetFile)) throw new Exception("Ingresa archivo destino.");

				var fileExist = File.Exists(TargetFile);
				if (fileExist) throw new Exception("Target file already exists.");

				var directory = Path.GetDirectoryName(TargetFile);
				// A bare name such as out.csv has no directory part, so it is accepted and
				// resolved against the working directory.
				if (string.IsNullOrEmpty(directory)) return;

				var directoryExist = Directory.Exists(directory);
				if (!directoryExist) throw new Exception($"No existe el directorio destino '{directory}'.");
			}

			void EnsureSourceFileIsValid()
			{
				if (string.IsNullOrWhiteSpace(this.SourceFile)) throw new Exception("Ingresa archivo fuente.");

				var fileExist = File.Exists(this.SourceFile);
				if (!fileExist) throw new Exception("El archivo fuente no se encuentra o no es accesible.");
			}

			// Never returns false: bad text throws, so the callers' if always assigns. Text with
			// separators, or a day past the end of its month, is rejected.
			bool IsValidDate(string text)
			{
				if (!DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out _)) throw new Exception("Fecha debe ser en formato yyyyMMdd.");
				return true;
			}

			if (args == null) throw new Exception("Empty arguments.");
			if (args.Length < 2) throw new Exception("Invalid number of arguments.");

			// Parsing ignores case, so "checkbalance" and "CheckBalance" select the same
			// operation.
			this.Operation = GetOperation(args[0]);

			// Each branch counts the operation name too: DoTransaction needs exactly three
			// arguments (operation, source, target).
			if (this.Operation == Operation.DoTransaction)
			{
				if (args.Length != 3) throw new Exception($"Invalid number of arguments for {this.Operation}.");
				this.SourceFile = args[1];
				this.TargetFile = args[2];
				EnsureSourceFileIsValid();
				EnsureTargetFileIsValid();
			}
			else if (this.Operation == Operation.GetAllProductsXml
					|| this.Operation == Operation.GetAllProductsCsv
					|| this.Operation == Operation.GetProductCategories)
			{
				if (args.Length != 2) throw new Exception($"Número de argumentos inválido para {this.Operation}.");
				this.TargetFile = args[1];
				EnsureTargetFileIsValid();
			}
			else if (this.Operation == Operation.PrintReceipt)
			{
				if (args.Length != 2) throw new Exception($"Número de argumentos inválido para {this.Operation}.");
				// The receipt is looked up later by this number, so non-numeric text is rejected
				// here rather than at lookup.
				if (int.TryParse(args[1], out int value)) this.TransactionId = value;
				else throw new Exception($"TransactionId debe ser númerico para {this.Operation}.");
			}
			else if (this.Operation == Operation.GetTransactionFromPeriod)
			{
				// Five arguments: operation, start date, end date, category id, target file; both
				// dates stay in yyyyMMdd text form.
				if (args.Length != 5) throw new Exception($"Número de argumentos inválido para {this.Operation}.");
				if (IsValidDate(args[1])) this.StartDate = args[1];
				if (IsValidDate(args[2])) this.EndDate = args[2];
				if (int.TryParse(args[3], out int categoryId)) this.CategoryId = categoryId;
				else throw new Exception($"CategoryId debe ser númerico para {this.Operation}.");
				this.TargetFile = args[4];
				EnsureTargetFileIsValid();
			}
			else if (this.Operation == Operation.SubmitPayNotification)
			{
				if (args.Length != 2) throw new Exception($"Número de argumentos inválido para {this.Operation}.");
				this.TargetFile = args[1];
				EnsureTargetFileIsValid();
			}
			else if (this.Operation == Operation.CheckBalance)
			{
				if (args.Length != 2) throw new Exception($"Número de argumentos inválido para {this.Operation}.");
				this.TargetFile = args[1];
				EnsureTargetFileIsValid();
			}
		}

		private Operation GetOperation(string operationText)
		{
			if (Enum.TryParse(operationText, true, out Operation value)) return value;
			throw new Exception($"'{operationText}' es una opción inválida.");
		}

		/// <summary>
		/// The forms opened by Process receive this controller, so these properties are how they
		/// read the parsed arguments.
		/// </summary>
		public int TransactionId { get; set; }
		public string TargetFile { get; set; }
		public string SourceFile { get; set; }
		/// <summary>
		/// Filled by ProcessDoTransaction before the payment form is built, so it is null for every
		/// other operation.
		/// </summary>
		public RpmDoTransactionInfo DoTransactionInfo { get; set; }
		public string StartDate { get; private set; }
		public string EndDate { get; private set; }
		public int CategoryId { get; private set; }
		public static RpmConfiguration Config { get; private set; }

		public RPMServiceManager CreateManager()
		{
			return new RPMServiceManager(Config);
		}

		/// <summary>
		/// Passes the info's ToString text to the WriteLine extension; a null info fails at
		/// ToString.
		/// </summary>
		private static void EnsureValid(RpmDoTransactionInfo operation)
		{
			operation.ToString().WriteLine();
		}

		/// <summary>
		/// An operation with no matching branch does nothing and returns normally.
		/// </summary>
		public void Process()
		{
			if (this.Operation == Operation.DoTransaction) ProcessDoTransaction();
			else if (this.Operation == Operation.GetAllProductsXml) ProcessGetProductsXml();
			else if (this.Operation == Operation.GetAllProductsCsv) ProcessGetProductsCsv();
			else if (this.Operation == Operation.PrintReceipt) PrintReceipt();
			else if (this.Operation == Operation.GetTransactionFromPeriod) GetTransactionFromPeriod();
			else if (this.Operation == Operation.SubmitPayNotification) ProcessSubmitPaymentNotification();
			else if (this.Operation == Operation.GetProductCategories) ProcessGetProductCategories();
			else if (this.Operation == Operation.CheckBalance) ProcessCheckBalance();
		}

		/// <summary>
		/// Writes one line per balance as "provider: amount", formatted as currency in the current
		/// culture, with no header line.
		/// </summary>
		private void ProcessCheckBalance()
		{
			string GetLine(AccountBalance accountBalance)
			{
				return $"{accountBalance.ProviderName}: {accountBalance.Balance.ToString("C")}";
			}

			var manager = CreateManager();
			var balances = manager.WS_GetBalancesbyClient();
			var lines = new List<string>();
			$"Received {balances.Length} accountBalances.".WriteLine();
			foreach (var balance in balances)
			{
				lines.Add(GetLine(balance));
			}
			$"Writing file '{TargetFile}'...".WriteLine();
			// The target was checked as absent when the controller was built; WriteAllLines would
			// replace a file created since then.
			File.WriteAllLines(this.TargetFile, lines, Encoding.UTF8);
			$"File created sucessfully '{TargetFile}'.".WriteLine();
		}

		private void ProcessGetProductCategories()
		{
			// Column names must stay in the same order as the fields appended in GetLine.
			string GetCsvHeader()
			{
				var s = new StringBuilder();
				s.Append("ProductCategoryId,");
				s.Append("ProductCategoryName,");
				s.Append("LastUpdateDate,");
				s.Append("ImageUrl");
				return s.ToString();
			}

			string GetLine(ProductCategories category)
			{
				var text = new StringBuilder();
				text.Append(GetCsv(category.ProductCategoryId, true));
				text.Append(GetCsv(category.ProductCategoryName, true, true));
				// The date uses the DateTime overload: current-culture default format, unquoted,
				// with a trailing comma.
				text.Append(GetCsv(category.LastUpdateDate));
				// Last column: quoted, with no trailing comma, so the line does not end in an
				// empty field.
				text.Append(GetCsv(category.ImageUrl, true, false));
				return text.ToString();
			}
			var manager = CreateManager();
			var lines = new List<string>() { GetCsvHeader() };
			var categories = manager.WS_GetProductCategories();
			$"Received {categories.Length} categories.".WriteLine();
			foreach (var category in categories)
			{
				lines.Add(GetLine(category));
			}
			$"Writing file '{this.TargetFile}'.".WriteLine();
			File.WriteAllLines(this.TargetFile, lines, Encoding.UTF8);
			$"File created sucessfully '{TargetFile}'.".WriteLine();
		}

		private void GetTransactionFromPeriod()
		{
			// Nineteen columns; GetLine appends fields in this exact order, so adding a column
			// means changing both.
			string GetCsvHeader()
			{
				var s = new StringBuilder();
				s.Append("TransactionId,");
				s.Append("ClientId,");
				s.Append("PosId,");
				s.Append("TransactionDate,");
				s.Append("ProductName,");
				s.Append("CarrierName,");
				s.Append("Amount,");
				s.Append("TotalCharge,");
				s.Append("Authorization,");
				s.Append("ResponseCode,");
				s.Append("InternalResponseMessage,");
				s.Append("POSTransactionId,");
				s.Append("Reference1,");
				s.Append("Reference2,");
				s.Append("Reference3,");
				s.Append("StoreName,");
				s.Append("ClientUtility,");
				s.Append("StoreId,");
				s.Append("ProductCategoryId");
				return s.ToString();
			}

			string GetLine(TransactionsSales transaction)
			{
				var text = new StringBuilder();
				text.Append(GetCsv(transaction.TransactionId, true));
				text.Append(GetCsv(transaction.ClientId, true));
				text.Append(GetCsv(transaction.PosId, true));
				text.Append(GetCsv(transaction.TransactionDate));
				text.Append(GetCsv(transaction.ProductName, true, true));
				text.Append(GetCsv(transaction.CarrierName, true, true));
				text.Append(GetCsv(transaction.Amount));
				text.Append(GetCsv(transaction.TotalCharge));
				text.Append(GetCsv(transaction.Authorization, true, true));
				text.Append(GetCsv(transaction.ResponseCode, true, true));
				text.Append(GetCsv(transaction.InternalResponseMessage, true, true));
				text.Append(GetCsv(transaction.POSTransactionId, true));
				text.Append(GetCsv(transaction.Reference1, true, true));
				text.Append(GetCsv(transaction.Reference2, true, true));
				text.Append(GetCsv(transaction.Reference3, true, true));
				text.Append(GetCsv(transaction.StoreName, true, true));
				text.Append(GetCsv(transaction.ClientUtility));
				text.Append(GetCsv(transaction.StoreId, true));
				// The last field is written without a comma to close the row.
				text.Append(GetCsv(transaction.ProductCategoryId, false));
				return text.ToString();
			}

			var manager = CreateManager();
			var lines = new List<string>() { GetCsvHeader() };
			// Dates go to the manager as the yyyyMMdd strings checked in the constructor.
			var list = manager.GetTransactionFromPeriod(this.StartDate, this.EndDate, this.CategoryId);
			$"Received {list.Length} transactions.".WriteLine();
			foreach (var item in list)
			{
				lines.Add(GetLine(item));
			}
			$"Writing file '{TargetFile}'.".WriteLine();
			File.WriteAllLines(this.TargetFile, lines, Encoding.UTF8);
			$"File created sucessfully '{TargetFile}'.".WriteLine();
		}

		/// <summary>
		/// For 42 this gives "42," or, with addComma false, "42".
		/// </summary>
		private static string GetCsv(int value, bool addComma = true)
		{
			return addComma ? $"{value}," : $"{value}";
		}

		/// <summary>
		/// Always adds a comma and formats with the current culture, so the text differs between
		/// machines.
		/// </summary>
		private static string GetCsv(DateTime value)
		{
			return $"{value},";
		}

		/// <summary>
		/// Invariant culture keeps '.' as the decimal mark, so 1.5 becomes "1.5," even under a
		/// locale that writes "1,5".
		/// </summary>
		private static string GetCsv(Single value)
		{
			return value.ToString(CultureInfo.InvariantCulture) + ",";
		}

		/// <summary>
		/// Doubles embedded quotes as CSV requires: ab"c becomes "ab""c", with the defaults; null
		/// or empty gives "", (an empty quoted field).
		/// </summary>
		private static string GetCsv(string value, bool addQuotes = true, bool addComma = true)
		{
			string Sanitize()
			{
				return value.Replace("\"", "\"\"");
			}

			// The null check stops Replace from being called on a null value.
			string text = string.IsNullOrEmpty(value) ? string.Empty : Sanitize();
			text = addQuotes ? "\"" + text + "\"" : text;
			return addComma ? text + "," : text;
		}

		/// <summary>
		/// Looks up the response, then the request, then the request's product; any lookup that
		/// finds nothing throws its own message, so printing needs all three.
		/// </summary>
		private void PrintReceipt()
		{
			var manager = CreateManager();
			var response = manager.FindResponse(this.TransactionId);
			if (response == null) throw new Exception($"No se encontró la respuesta con la transacción '{this.TransactionId}'.");
			var requestInfo = manager.FindRequest(this.TransactionId);
			if (requestInfo == null) throw new Exception($"No se encontró la transacción '{this.TransactionId}'.");
			var product = manager.GetProduct(requestInfo.ProductId);
			if (product == null) throw new Exception($"No se encontró el producto '{requestInfo.ProductId}'.");

			// Receipt layout and template paths come from application settings, while the printer
			// name comes from the loaded configuration.
			var configFile = Settings.Default.ReceiptConfiguration;
			var templateFile = Settings.Default.ReceiptTemplate;

			var receiptManager = new ReceiptManager(configFile, templateFile, Config.PrinterName);
			receiptManager.Print(response, requestInfo, product);
		}

		private void ProcessGetProductsXml()
		{
			// The product list is serialized through the XmlCleanSerialize extension and written
			// as one text file, with no progress messages.
			var result = CreateManager().WS_GetAllProductList().ToList();
			File.WriteAllText(this.TargetFile, result.XmlCleanSerialize());
		}

		private void ProcessGetProductsCsv()
		{
			var manager = CreateManager();
			var listProduct = new List<string>() { GetCsvHeader() };
			var products = manager.UpdateProducts();
			$"Received {products.Count} products.".WriteLine();

			// Keyed by ProductId; a duplicate id in the extended list makes ToDictionary throw
			// ArgumentException before any line is written.
			var extendedProductsDictionary = manager.WS_GetAllProductExtendList().ToDictionary(p => p.ProductId, p => p);
			// A local function may be called before its declaration, so its use when building
			// listProduct above is valid.
			string GetCsvHeader()
			{
				StringBuilder text = new StringBuilder();
				text.Append("ProductId,");
				text.Append("ProductName,");
				text.Append("OrderPriority,");
				text.Append("ExtraChargeEndClient,");
				text.Append("Amount,");
				text.Append("FixedClientCommission,");
				text.Append("CategoryId,");
				text.Append("CarrierId,");
				text.Append("CarrierName,");
				text.Append("FixAmount");
				return text.ToString();
			}
			string GetProductLine(Data.Product product, ProductExtended productExtended)
			{
				var text = new StringBuilder();
				// Numeric ids are written raw with a comma, while text fields go through the
				// quoting overload of GetCsv.
				text.Append($"{product.ProductId},");
				text.Append(GetCsv(product.ProductName));
				text.Append($"{product.OrderPriority},");
				text.Append(GetCsv(product.ExtraChargeEndClient));
				text.Append(GetCsv(product.Amount));
				text.Append(GetCsv(product.FixedClientCommission));
				text.Append($"{product.CategoryId},");
				text.Append($"{product.CarrierId},");
				text.Append(GetCsv(product.CarrierName));
				// FixAmount is written as 1 or 0 and closes the row, so it carries no comma.
				text.Append($"{(productExtended.FixAmount ? 1 : 0)}");
				return text.ToString();
			}
			$"Received {extendedProductsDictionary.Count} extended products.".WriteLine();
			foreach (var product in products)
			{
				// A product missing from the extended list gets FixAmount false, so its last
				// column is 0.
				var productExtended = extendedProductsDictionary.ContainsKey(product.ProductId) ? extendedProductsDictionary[product.ProductId] : new ProductExtended { FixAmount = false };
				listProduct.Add(GetProductLine(product, productExtended));
			}
			// Without an encoding argument this writes UTF-8 without a byte-order mark, unlike the
			// other writers that pass Encoding.UTF8 and emit one.
			File.WriteAllLines(this.TargetFile, listProduct);
			$"File created sucessfully '{TargetFile}'.".WriteLine();
		}

		private void ProcessSubmitPaymentNotification()
		{
			// Both calls must run before the first window is created;
			// SetCompatibleTextRenderingDefault throws once a window exists. Application.Run
			// blocks until the form closes.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new SubmitPayNotificationForm(this));
		}

		private void ProcessDoTransaction()
		{
			// DoTransactionInfo must be set before the form is built, because the form receives
			// this controller.
			this.DoTransactionInfo = LoadDoTransactionInfoSource();
			EnsureValid(this.DoTransactionInfo);

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			Application.Run(new PaymentProcessForm(this));
		}

		/// <summary>
		/// Reads the source file, echoes its text through WriteLine, then deserializes it with the
		/// Deserialize extension; a file of the wrong shape fails here, before any form opens.
		/// </summary>
		private RpmDoTransactionInfo LoadDoTransactionInfoSource()
		{
			var fileToDeserialize = FileUtils.LoadFile(this.SourceFile);
			fileToDeserialize.WriteLine();
			return fileToDeserialize.Deserialize<RpmDoTransactionInfo>();
		}
	}
}
