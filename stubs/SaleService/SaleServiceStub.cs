// Stand-in for the RPM sale SOAP service: serves mrRPM from its data file (SaleServiceData.json)
// and records what it is sent (tokens, sessions, sales, notifications) in its records file.
using System.Globalization;
using System.Text.Encodings.Web;
using System.Text.Json;
using dorladex.mrRPM.RPMWebService;

namespace dorladex.Stubs.SaleService
{
    public record TokenRecord(int PosId, Guid Token, DateTime Date);

    public record SessionRecord(string SessionId, int PosId, DateTime Date);

    public record SaleRecord(int StoreId, int PosId, SaleRequest Request, SaleResponse Response);

    public record NotificationRecord(string PaymentId, int PosId, decimal Amount, string Bank, string DocumentNumber, string DocumentDate, string OriginAccountNumber, string PaymentMethod, short CarrierId, DateTime Date);

    public class Bag
    {
        public short Number { get; set; }
        public string ProviderName { get; set; }
        public decimal Balance { get; set; }
        public List<int> CategoryIds { get; set; }
    }

    public class ServiceState
    {
        public int ClientId { get; set; }
        public int StoreId { get; set; }
        public string StoreName { get; set; }
        public List<int> PosIds { get; set; }
        public string ClerkCode { get; set; }
        public DateTime ClerkCodeExpires { get; set; }
        public int ClerkCodeDays { get; set; }
        public List<Carrier> Carriers { get; set; }
        public List<ProductCategories> Categories { get; set; }
        public List<ProductExtended> Products { get; set; }
        public List<string> Banks { get; set; }
        public List<string> PaymentMethods { get; set; }
        public List<Bag> Bags { get; set; }
        public int NextTransactionId { get; set; }
        public int NextPaymentId { get; set; }
        public List<TokenRecord> Tokens { get; set; } = new();
        public List<SessionRecord> Sessions { get; set; } = new();
        public List<SaleRecord> Sales { get; set; } = new();
        public List<NotificationRecord> Notifications { get; set; } = new();
    }

    public class SaleServiceStub : ISaleService
    {
        private const string OK = "000";

        private static readonly Dictionary<string, string> Messages = new()
        {
            [OK] = "Operación exitosa.",
            ["101"] = "Punto de venta no registrado.",
            ["110"] = "Token no registrado.",
            ["120"] = "Clave de tendero incorrecta.",
            ["121"] = "La clave de tendero debe tener mayúsculas, minúsculas y números.",
            ["130"] = "Clave de tendero expirada.",
            ["200"] = "Sesión inválida o expirada.",
            ["301"] = "Producto no encontrado.",
            ["302"] = "Importe inválido.",
            ["303"] = "Referencia inválida.",
            ["304"] = "Saldo insuficiente.",
            ["305"] = "Transacción no encontrada.",
            ["306"] = "Folio de venta duplicado.",
            ["401"] = "Bolsa no encontrada.",
            ["501"] = "Datos de la notificación inválidos.",
            ["502"] = "Periodo inválido.",
        };

        private readonly object sync = new();
        private readonly ServiceState state;
        private readonly string recordsPath;

        public SaleServiceStub(string dataPath, string recordsPath)
        {
            state = JsonSerializer.Deserialize<ServiceState>(File.ReadAllText(dataPath));
            this.recordsPath = recordsPath;
        }

        private T Serve<T>(PosCredentials credentials, Func<T, string> action, bool token = true, bool expiry = true) where T : ResponseBase, new()
        {
            lock (sync)
            {
                var response = new T();
                var code = Check(credentials, token, expiry);
                response.ResponseCode = code == OK ? action(response) : code;
                response.ResponseMessage = Messages[response.ResponseCode];
                File.WriteAllText(recordsPath, JsonSerializer.Serialize(state, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
                return response;
            }
        }

        private string Check(PosCredentials credentials, bool token, bool expiry)
        {
            if (credentials == null || credentials.ClientId != state.ClientId || credentials.StoreId != state.StoreId || !state.PosIds.Contains(credentials.PosId))
                return "101";
            if (credentials.ClerkCode != state.ClerkCode)
                return "120";
            if (token && !state.Tokens.Any(t => t.PosId == credentials.PosId && t.Token == credentials.PosToken))
                return "110";
            if (expiry && state.ClerkCodeExpires < DateTime.Now)
                return "130";
            return OK;
        }

        private bool IsSessionValid(PosCredentials credentials, SaleRequest request)
        {
            return state.Sessions.Any(s => s.SessionId == request.Session && s.PosId == credentials.PosId && s.Date.Date == DateTime.Today);
        }

        private static bool IsReferenceValid(string reference, int length)
        {
            return length == 0 ? string.IsNullOrEmpty(reference) : !string.IsNullOrWhiteSpace(reference) && reference.Length <= length;
        }

        private static bool TryParseDate(string text, out DateTime date)
        {
            return DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        public GetSessionResponse GetSession(PosCredentials credentials) => Serve<GetSessionResponse>(credentials, r =>
        {
            r.SessionId = Guid.NewGuid().ToString("N");
            state.Sessions.Add(new SessionRecord(r.SessionId, credentials.PosId, DateTime.Now));
            return OK;
        });

        public RegisterPosTokenResponse RegisterPosToken(PosCredentials credentials) => Serve<RegisterPosTokenResponse>(credentials, r =>
        {
            state.Tokens.Add(new TokenRecord(credentials.PosId, credentials.PosToken, DateTime.Now));
            return OK;
        }, token: false, expiry: false);

        public ChangeClerkCodeResponse ChangeClerkCode(PosCredentials credentials, string newClerkCode) => Serve<ChangeClerkCodeResponse>(credentials, r =>
        {
            if (string.IsNullOrEmpty(newClerkCode) || !newClerkCode.Any(char.IsUpper) || !newClerkCode.Any(char.IsLower) || !newClerkCode.Any(char.IsDigit))
                return "121";
            state.ClerkCode = newClerkCode;
            state.ClerkCodeExpires = DateTime.Now.AddDays(state.ClerkCodeDays);
            return OK;
        }, expiry: false);

        public GetAvailableCarriersResponse GetAvailableCarriers(PosCredentials credentials) =>
            Serve<GetAvailableCarriersResponse>(credentials, r => { r.CarrierList = state.Carriers.ToArray(); return OK; });

        public GetAllProductExtendListResponse GetAllProductExtendList(PosCredentials credentials) =>
            Serve<GetAllProductExtendListResponse>(credentials, r => { r.ProductExtendedList = state.Products.ToArray(); return OK; });

        public GetProductCategoryByClientIdResponse GetProductsCategoriesByClientId(PosCredentials credentials) =>
            Serve<GetProductCategoryByClientIdResponse>(credentials, r => { r.ProductCategories = state.Categories.ToArray(); return OK; });

        public GetAvailablePaymentMethodsResponse GetAvailablePaymentMethods(PosCredentials credentials) =>
            Serve<GetAvailablePaymentMethodsResponse>(credentials, r => { r.PaymentMethods = state.PaymentMethods.ToArray(); return OK; });

        public GetAvailableBanksResponse GetAvailableBanks(PosCredentials credentials) =>
            Serve<GetAvailableBanksResponse>(credentials, r => { r.AvailableBanks = state.Banks.ToArray(); return OK; });

        public GetBalanceByBagResponse GetBalanceByBag(PosCredentials credentials, short bagId) => Serve<GetBalanceByBagResponse>(credentials, r =>
        {
            var bag = state.Bags.Find(b => b.Number == bagId);
            if (bag == null)
                return "401";
            r.BagId = bag.ProviderName;
            r.Balance = bag.Balance;
            return OK;
        });

        public SubmitPayNotificationResponse SubmitPayNotification(PosCredentials credentials, string amount, string bank, string documentNumber, string documentDateyyyyMMdd, string originAccountNumber, string paymentMethod, short carrierId) =>
            Serve<SubmitPayNotificationResponse>(credentials, r =>
            {
                if (!decimal.TryParse(amount, NumberStyles.Number, CultureInfo.InvariantCulture, out var value) || value <= 0
                    || !state.Banks.Contains(bank) || !state.PaymentMethods.Contains(paymentMethod) || state.Carriers.All(c => c.CarrierId != carrierId)
                    || string.IsNullOrWhiteSpace(documentNumber) || string.IsNullOrWhiteSpace(originAccountNumber) || !TryParseDate(documentDateyyyyMMdd, out _))
                    return "501";
                r.PaymentId = (state.NextPaymentId++).ToString();
                state.Notifications.Add(new NotificationRecord(r.PaymentId, credentials.PosId, value, bank, documentNumber, documentDateyyyyMMdd, originAccountNumber, paymentMethod, carrierId, DateTime.Now));
                return OK;
            });

        public SaleResponse Sale(PosCredentials credentials, SaleRequest request) => Serve<SaleResponse>(credentials, r =>
        {
            if (!IsSessionValid(credentials, request))
                return "200";
            var product = state.Products.Find(p => p.ProductId == request.ProductId);
            if (product == null)
                return "301";
            if (request.Amount <= 0 || (product.FixAmount && request.Amount != product.Amount))
                return "302";
            if (!IsReferenceValid(request.Reference1, product.LenghtRef1) || !IsReferenceValid(request.Reference2, product.LenghtRef2) || !IsReferenceValid(request.Reference3, product.LenghtRef3))
                return "303";
            if (state.Sales.Any(s => s.PosId == credentials.PosId && s.Request.PosTransactionId == request.PosTransactionId))
                return "306";
            var bag = state.Bags.Find(b => b.CategoryIds.Contains(product.CategoryId));
            if (bag.Balance < (decimal)request.Amount)
                return "304";

            bag.Balance -= (decimal)request.Amount;
            r.TransactionId = state.NextTransactionId++;
            r.TransactionDate = DateTime.Now;
            r.ProviderAuthorization = Random.Shared.Next(100000, 1000000).ToString();
            r.LegalInformation = product.LegalInformation;
            state.Sales.Add(new SaleRecord(credentials.StoreId, credentials.PosId, request, r));
            return OK;
        });

        public SaleResponse CheckSale(PosCredentials credentials, SaleRequest request) => Serve<SaleResponse>(credentials, r =>
        {
            if (!IsSessionValid(credentials, request))
                return "200";
            var sale = state.Sales.Find(s => s.PosId == credentials.PosId && s.Request.PosTransactionId == request.PosTransactionId && s.Request.ProductId == request.ProductId);
            if (sale == null)
                return "305";
            r.TransactionId = sale.Response.TransactionId;
            r.TransactionDate = sale.Response.TransactionDate;
            r.ProviderAuthorization = sale.Response.ProviderAuthorization;
            r.LegalInformation = sale.Response.LegalInformation;
            return OK;
        });

        public GetTransactionFromPeriodResponse GetTransactionFromPeriod(PosCredentials credentials, string startDate, string endDate, int storeId, int posId, int categoryId) =>
            Serve<GetTransactionFromPeriodResponse>(credentials, r =>
            {
                if (!TryParseDate(startDate, out var start) || !TryParseDate(endDate, out var end))
                    return "502";
                r.Sales = (from sale in state.Sales
                           let product = state.Products.Find(p => p.ProductId == sale.Request.ProductId)
                           where sale.StoreId == storeId && sale.PosId == posId && product.CategoryId == categoryId
                               && sale.Response.TransactionDate.Date >= start && sale.Response.TransactionDate.Date <= end
                           select new TransactionsSales
                           {
                               TransactionId = sale.Response.TransactionId,
                               ClientId = state.ClientId,
                               PosId = sale.PosId,
                               TransactionDate = sale.Response.TransactionDate,
                               ProductName = product.ProductName,
                               CarrierName = state.Carriers.Find(c => c.CarrierId == product.CarrierId)?.CarrierName,
                               Amount = (float)sale.Request.Amount,
                               TotalCharge = (float)sale.Request.Amount + product.ExtraChargeEndClient,
                               Authorization = sale.Response.ProviderAuthorization,
                               ResponseCode = sale.Response.ResponseCode,
                               InternalResponseMessage = sale.Response.ResponseMessage,
                               POSTransactionId = sale.Request.PosTransactionId,
                               Reference1 = sale.Request.Reference1,
                               Reference2 = sale.Request.Reference2,
                               Reference3 = sale.Request.Reference3,
                               StoreName = state.StoreName,
                               ClientUtility = product.ExtraChargeEndClient,
                               StoreId = sale.StoreId,
                               ProductCategoryId = product.CategoryId,
                           }).ToArray();
                return OK;
            });
    }
}
