/*
 * Mediates between the point of sale and a remote sale web service. It builds credentials from
 * RpmConfiguration plus a locally stored POS token, calls the service, and records products,
 * requests and responses in two stores: a database and a filesystem log. Several calls pass their
 * response code through IsRetryRequired, which renews the clerk code or the session so the caller
 * can resend once, and then through EnsureValidResponse, which throws on any code other than
 * "000". Token, session and clerk code are shared state: the token and session are read from the
 * database and created on demand, while a changed clerk code is written back into Config and
 * saved. A sale goes through DoTransaction; when the sale call itself throws, the outcome is
 * polled with CheckSale for up to 42 seconds before a local timeout response is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Threading;
using System.Security.Cryptography;

using dorladex.mrRPM.RPMWebService;
using dorladex.mrRPM.Data;
using dorladex.mrRPM.Persistence;

using dorladex.Utils;
using System.IO;

namespace dorladex.mrRPM
{
    public class RPMServiceManager
    {
        /// <summary>
        /// Changed at run time: ChangeClerkCodeCore replaces ClerkId and saves the whole
        /// configuration, so every later GetCredentials and CreateTransactionRequest uses the new
        /// code.
        /// </summary>
        public RpmConfiguration Config { get; private set; }

        /// <summary>
        /// Primary store for products, sync marks, token, session, requests and responses; every
        /// lookup in this class, such as FindToken and FindSession, reads only from here.
        /// </summary>
        private IPersistence db;
        /// <summary>
        /// Filesystem copy of what the Upsert and Insert helpers write; it is written before db and
        /// is never read back in this class.
        /// </summary>
        private IPersistence log;
        /// <summary>
        /// Single service proxy shared by all calls; WS_DoTransaction sets its Timeout to 30 s and
        /// WS_CheckTransaction sets it to 7 s, and that value stays for whatever call comes next.
        /// </summary>
        private SaleService ws;
        /// <summary>
        /// Writes conciliation records under an RPMLogs folder beside the database; only
        /// SaveConciliationFile uses it.
        /// </summary>
        private ConciliationFile ConciliationFile;
        
        /// <summary>
        /// Response codes are compared as exact strings, so a null code or one with extra spaces
        /// never matches.
        /// </summary>
        public static readonly string RESPONSE_OK = "000";
        public static readonly string RESPONSE_CLERK_CODE_EXPIRED = "130";
        public static readonly string RESPONSE_SESSION_EXPIRED = "200";

        /// <summary>
        /// No service call is made here; credentials, token and session are obtained only when
        /// later methods need them.
        /// </summary>
        public RPMServiceManager(RpmConfiguration config)
        {
            Config = config;

            db = PersistenceFactory.CreatePersistenceDB(config.DatabasePath, config.StoreId);

            // Both log folders sit next to the database file: conciliation output in RPMLogs and
            // the persistence mirror in mrRPMLogs.
            var conciliationFileDir = Path.Combine(Path.GetDirectoryName(config.DatabasePath), "RPMLogs");
            ConciliationFile = new ConciliationFile(conciliationFileDir, config);

            var saveFileDir = Path.Combine(Path.GetDirectoryName(config.DatabasePath), "mrRPMLogs");
            log = PersistenceFactory.CreatePersistenceFilesystem(saveFileDir, config.StoreId);

            // The proxy starts with the configured URL and the default timeout; the first sale
            // changes the timeout.
            ws = new SaleService();
            ws.Url = config.Url;
        }

        #region FUNCIONES LOCALES
        
        /// <summary>
        /// Refreshes the product catalog at most once per day, based on the last stored product
        /// sync, then opens a fresh session after the download.
        /// </summary>
        internal void SyncProducts()
        {
            if (IsOutOfSync(db.FindLastSync(SyncFactory.ProductSyncId)))
            {
                UpdateProducts();

                // A new session is requested after every catalog refresh, whatever session is
                // already stored.
                CreateSession();
            }
        }

        /// <summary>
        /// True when more than one day has passed since lastSync: a sync at 09:00 yesterday is
        /// stale at 09:01 today, but not at 08:59.
        /// </summary>
        private static bool IsOutOfSync(DateTime lastSync)
        {
            return lastSync.AddDays(1).CompareTo(DateTime.Now) < 0;
        }

        /// <summary>
        /// Downloads the full catalog, stores it in both stores and records a product sync so
        /// IsOutOfSync waits another day; a failed download throws before anything is stored.
        /// </summary>
        public List<Product> UpdateProducts()
        {
            var products = GetAllProducts();

            Upsert(products);
            // The sync mark is written only after the upsert succeeded, so a failed store leaves
            // the catalog due for another refresh.
            db.Insert(SyncFactory.CreateProductSync());

            return products;
        }

        private void Upsert(List<Product> products)
        {
            log.Upsert(products);
            db.Upsert(products);
        }

        public List<Product> GetAllProducts()
        {
            // ToList forces the lazy iterator below, so the web calls and any exception happen
            // here rather than later during enumeration.
            return WS_GetAllProductList().ToList();
        }

        /// <summary>
        /// Being an iterator, nothing here runs until the result is enumerated, and each
        /// enumeration calls the service again. Carriers are fetched first, without retry, to name
        /// each product's carrier.
        /// </summary>
        public IEnumerable<Product> WS_GetAllProductList()
        {
            var carriers = WS_GetAvailableCarriers();
            var response = ws.GetAllProductExtendList(GetCredentials());
            // The resend happens only once, with credentials rebuilt so a renewed clerk code is
            // included; the second response is not checked for another retry.
            if (IsRetryRequired(response.ResponseCode))
                response = ws.GetAllProductExtendList(GetCredentials());

            // Throws InvalidOperationException for any final code other than "000", before any
            // product is yielded.
            EnsureValidResponse(response.ResponseCode, response.ResponseMessage, nameof(WS_GetAllProductList));

            foreach (var product in response.ProductExtendedList)
            {
                string carrierName = GetCarrierName(carriers, product.CarrierId);
                yield return GetProductFromExtended(product, carrierName);
            }
        }

        /// <summary>
        /// Decides whether the caller should resend once. "000" gives false. "130" changes the
        /// clerk code and gives true only when that change succeeded. "200" creates a new session
        /// and gives true unless that throws. Any other code, or an exception swallowed below,
        /// gives false.
        /// </summary>
        private bool IsRetryRequired(string responseCode)
        {
            if (responseCode == RESPONSE_OK)
                return false;

            if (responseCode == RESPONSE_CLERK_CODE_EXPIRED)
            {
                TraceUtils.WriteLine($"RESPONSE_CLERK_CODE_EXPIRED.", true);

                try
                {
                    // ChangeClerkCode saves the new code in Config, and the caller's rebuilt
                    // credentials then carry it.
                    var changeClerkCodeResponse = ChangeClerkCode();
                    return changeClerkCodeResponse.ResponseCode == RESPONSE_OK;
                }
                catch 
                {} // WE TRIED ....
            }

            if (responseCode == RESPONSE_SESSION_EXPIRED)
            {
                TraceUtils.WriteLine($"Session expired.", true);

                try
                {
                    // CreateSession stores the new session in the database, so later GetSession
                    // calls return it.
                    CreateSession();
                    return true; // CreateSession could fail if not valid RESPONSE_OK response
                }
                catch
                {  } // WE TRIED ....
            }

            return false;
        }

        /// <summary>
        /// Returns "N/A" when the carrier list is null or has zero or several entries with
        /// carrierId, because Single throws in each of these cases.
        /// </summary>
        private static string GetCarrierName(Carrier[] carriers, int carrierId)
        {
            try
            {
                return carriers.Single(c => c.CarrierId == carrierId).CarrierName;
            }
            catch {}

            return "N/A";
        }

        /// <summary>
        /// Uses the same retry-once and validation pattern as WS_GetAllProductList, here for
        /// product categories.
        /// </summary>
        public ProductCategories[] WS_GetProductCategory()
        {
            var response = ws.GetProductsCategoriesByClientId(GetCredentials());
            if (IsRetryRequired(response.ResponseCode))
                response = ws.GetProductsCategoriesByClientId(GetCredentials());

            EnsureValidResponse(response.ResponseCode, response.ResponseMessage, nameof(WS_GetProductCategory));

            return response.ProductCategories;
        }

        /// <summary>
        /// Returns the raw extended product list without mapping carrier names.
        /// </summary>
        public ProductExtended[] WS_GetAllProductExtendList()
        {
            GetCredentials();
            var response = ws.GetAllProductExtendList(GetCredentials());
            if (IsRetryRequired(response.ResponseCode))
                response = ws.GetAllProductExtendList(GetCredentials());

            EnsureValidResponse(response.ResponseCode, response.ResponseMessage, nameof(WS_GetAllProductExtendList));

            return response.ProductExtendedList;
        }

        /// <summary>
        /// Traces every response, then throws InvalidOperationException formatted as "code -
        /// message" unless the code is "000"; a null code becomes "(null)" and therefore throws.
        /// </summary>
        private static void EnsureValidResponse(string responseCode, string responseMessage, string methodName = null)
        {	
			responseCode = responseCode ?? "(null)";
			responseMessage = responseMessage ?? "(null)";
			methodName = methodName ?? "EnsureValidResponse";

            TraceUtils.WriteLine($"[{methodName}] ResponseCode: {responseCode} - ResponseMessage: {responseMessage}", true);

            if (responseCode == RESPONSE_OK)
                return;

            throw new InvalidOperationException($"{responseCode} - {responseMessage}");
        }

        /// <summary>
        /// Maps a service product to the local Product. FixedClientCommission is fixed at 0 here,
        /// while the XML path in GetProductFromXml reads it.
        /// </summary>
        private static Product GetProductFromExtended(ProductExtended productExtended, string carrierName)
        {
            return new Product
            {
                ProductId = productExtended.ProductId,
                ProductName = productExtended.ProductName,

                Reference1 = productExtended.Reference1,
                Reference2 = productExtended.Reference2,
                Reference3 = productExtended.Reference3,

                LenghtRef1 = productExtended.LenghtRef1,
                LenghtRef2 = productExtended.LenghtRef2,
                LenghtRef3 = productExtended.LenghtRef3,

                Info1 = productExtended.ExtraInfoContent1,
                Info2 = productExtended.ExtraInfoContent2,
                Info3 = productExtended.ExtraInfoContent3,

                OrderPriority = productExtended.OrderPriority,

                ExtraChargeEndClient = productExtended.ExtraChargeEndClient,
                Amount = productExtended.Amount,

                FixedClientCommission = 0,
                CategoryId = productExtended.CategoryId,

                CarrierId = productExtended.CarrierId,
                CarrierName = carrierName,

                LegalInformation = productExtended.LegalInformation,
            };
        }

        /// <summary>
        /// Parses a product XML string. An ErrorResponseMessage with a ResponseCode throws;
        /// otherwise each Product element is mapped, and duplicate ProductIds are dropped so the
        /// first one is kept.
        /// </summary>
        private IEnumerable<Product> GetProducts(string productsXml)
        {
            // The local functions below capture xmlDocument, so it must be assigned before
            // EnsureResponseValid and GetProductXmlList run.
            var xmlDocument = GetProductXmlDoc();

            EnsureResponseValid();

            var products = new List<Product>();

            foreach (XmlElement xmlElement in GetProductXmlList())
            {
                var product = GetProductFromXml(xmlElement);

                // The first occurrence wins: for ids 5, 7, 5 the list keeps 5 and 7 and traces the
                // second 5. The check scans the whole list for each element.
                if (products.All(p => p.ProductId != product.ProductId))
                    products.Add(product);
                else
                    TraceUtils.WriteLine($"Product Id {product.ProductId} duplicated for {product.ProductName ?? "(empty)"}", true);
            }

            return products;
		
			XmlDocument GetProductXmlDoc()
			{
				try
				{
					var document = new XmlDocument();
					document.LoadXml(productsXml);
					return document;
				}
				catch (Exception ex)
				{
					// The raw XML is traced before the parse error is rethrown unchanged.
					TraceUtils.WriteLine($"Error LoadXml: {productsXml}", true);
					TraceUtils.WriteLine($"{ex.Message}", true);

					throw;
				}
			}

			XmlNodeList GetProductXmlList()
			{
				try
				{
					return xmlDocument.GetElementsByTagName("Product");

				}
				catch (Exception ex)
				{
					TraceUtils.WriteLine($"Error reading products Xml: {ex.Message}", true);
					TraceUtils.WriteLine($"{ex.Message}", true);

					throw;
				}
			}

			void EnsureResponseValid()
			{
				string responseCode = XmlUtils.GetXpath(xmlDocument, "ErrorResponseMessage/ResponseCode");
				string responseMessage = XmlUtils.GetXpath(xmlDocument, "ErrorResponseMessage/ResponseMessage");
				
				// Only a non-empty ResponseCode counts as an error; a message without a code is
				// ignored.
				if (!string.IsNullOrEmpty(responseCode))
					throw new Exception($"Error al recibir productos:\n{responseCode} - {responseMessage}");			
			}
        }

        #endregion

        #region WEBSERVICE
        #region AUTHORIZATION
        /// <summary>
        /// Makes up to two attempts, and the second runs only when the first returned a code other
        /// than "000". Exceptions from either attempt reach the caller. Passing null lets each
        /// attempt generate its own random code.
        /// </summary>
        public ResponseInfo ChangeClerkCode(string newClerkCode = null)
        {
            var info = ChangeClerkCodeCore(newClerkCode); // First try
            if (info.ResponseCode != RESPONSE_OK)
                info = ChangeClerkCodeCore(newClerkCode); // try twice to ;-)

            return info;
        }

        private ResponseInfo ChangeClerkCodeCore(string newClerkCode)
        {
            // Waits about 2.1 s, as 21 sleeps of 100 ms with n from 0 to 20, before every attempt.
            for (int n = 0; n <= 20; n++) // Clave Tendero SC3-004881 WAIT!!!
                Thread.Sleep(100);

            if (newClerkCode == null)
            {
                // A generated code is a Base64 string adjusted by MakeClerkCodeCompliant.
                newClerkCode = GenerateRNGRandomPassword();
                newClerkCode = MakeClerkCodeCompliant(newClerkCode);
            }

            var info = WS_ChangeClerkCode(Config.ClientId, Config.StoreId, newClerkCode);

            // The response is recorded in log and database whatever its code.
            Insert(info);

            if (info.ResponseCode == RESPONSE_OK)
            {
                // Config is updated only after the service accepted the code; the credentials for
                // this request still carried the old code from Config.
                Config.ClerkId = newClerkCode;
                ConfigHelper.SaveConfig(Config);
            }

            return info;
        }

        /// <summary>
        /// Puts an uppercase X, a lowercase x and a 7 in front when the code lacks that kind of
        /// character, then drops each digit that is exactly one more than the previously kept
        /// character. For "a12b3" this gives "Xa12b3"; then '2' follows '1' and is dropped, giving
        /// "Xa1b3".
        /// </summary>
        private string MakeClerkCodeCompliant(string clerkCode)
        {
            var newClerkCode = string.Empty;

            if (!clerkCode.Any(char.IsUpper))
                clerkCode = $"X{clerkCode}";
            if (!clerkCode.Any(char.IsLower))
                clerkCode = $"x{clerkCode}";
            if (!clerkCode.Any(char.IsNumber))
                clerkCode = $"7{clerkCode}";

            char prevChar = (char)0;
            foreach (var c in clerkCode)
            {
                // prevChar is not advanced over a dropped digit, so "123" becomes "13": '2'
                // follows '1' and is dropped, and '3' is then compared with '1'.
                if ((char.IsNumber(c) && (prevChar + 1) == c))
                    continue;

                newClerkCode += c.ToString();
                prevChar = c;
            }

            return newClerkCode;
        }

        /// <summary>
        /// 32 random bytes encode to 44 Base64 characters ending in one '=', and the string may
        /// include '+' and '/'.
        /// </summary>
        private string GenerateRNGRandomPassword()
        {
            using (var rng = new RNGCryptoServiceProvider())
            {
                var tokenBuffer = new byte[32];
                rng.GetBytes(tokenBuffer);

                return Convert.ToBase64String(tokenBuffer);
            }
        }

        /// <summary>
        /// Unlike the product calls, these lookups do not resend; a code other than "000" throws
        /// from EnsureValidResponse.
        /// </summary>
        internal Carrier[] WS_GetAvailableCarriers()
        {
            var response = ws.GetAvailableCarriers(GetCredentials());

            EnsureValidResponse(response.ResponseCode, response.ResponseMessage, nameof(WS_GetAvailableCarriers));

            return response.CarrierList;
        }

        internal string[] WS_GetAvailablePaymentMethods()
        {
            var response = ws.GetAvailablePaymentMethods(GetCredentials());

            EnsureValidResponse(response.ResponseCode, response.ResponseMessage, nameof(WS_GetAvailablePaymentMethods));

            return response.PaymentMethods;
        }

        public string[] WS_GetAvailableBanks()
        {
            var response = ws.GetAvailableBanks(GetCredentials());

            EnsureValidResponse(response.ResponseCode, response.ResponseMessage, nameof(WS_GetAvailableBanks));

            return response.AvailableBanks;
        }

        /// <summary>
        /// Records the response in the filesystem log first, then in the database.
        /// </summary>
        private void Insert(ResponseInfo response)
        {
            log.Insert(response);
            db.Insert(response);
        }

        /// <summary>
        /// clientId and storeId are used only in the trace, and the request's credentials come from
        /// Config. A null response is turned into an exception, and every exception is traced and
        /// rethrown.
        /// </summary>
        private ResponseInfo WS_ChangeClerkCode(int clientId, int storeId, string newClerkCode)
        {
            try
            {
                TraceUtils.WriteLine($"ChangeClerkCode clientId: {clientId}, storeId: {storeId}.", true);
                var credentials = GetCredentials();

                var response = ws.ChangeClerkCode(credentials, newClerkCode);

                TraceUtils.WriteLine($"ChangeClerkCode response.ResponseCode: {response?.ResponseCode ?? "(NULL)"}.", true);

                if (response==null)
                    throw new Exception("La respuesta de ChangeClerCode está vacía.");

                return CreateBasicResponseInfo(response);
            }
            catch (Exception ex)
            {
                TraceUtils.WriteLine($"ChangeClerkCode falló: {ex.Message}", true);
                throw;
            }
        }

        /// <summary>
        /// Returns true when a request with this POS transaction id is stored, and also when the
        /// lookup throws, so a failed lookup reports the id as already used.
        /// </summary>
        public bool ExistsPosTransaction(int folVta)
        {
            try
            {
                return db.FindRequestByPosTransactionId(folVta) != null;
            }
            catch (Exception ex)
            {
                TraceUtils.WriteLine(ex.Message, true);

                return true;
            }
        }
        #endregion

        #region LOCAL
        /// <summary>
        /// Maps a Product XML element. Each field is read by a local helper that swallows errors,
        /// so a missing or malformed element yields an empty string or 0 instead of an exception.
        /// </summary>
        private static Product GetProductFromXml(XmlElement xmlElement)
        {
            return new Product
            {
                ProductId = GetSafeIntXmlElement("ProductId"),
                ProductName = GetSafeStringXmlElement("ProductName"),

                Reference1 = GetSafeStringXmlElement("Reference1"),
                Reference2 = GetSafeStringXmlElement("Reference2"),
                Reference3 = GetSafeStringXmlElement("Reference3"),

                LenghtRef1 = GetSafeIntXmlElement("LenghtRef1"),
                LenghtRef2 = GetSafeIntXmlElement("LenghtRef2"),
                LenghtRef3 = GetSafeIntXmlElement("LenghtRef3"),

                Info1 = GetSafeStringXmlElement("Info1"),
                Info2 = GetSafeStringXmlElement("Info2"),
                Info3 = GetSafeStringXmlElement("Info3"),

                OrderPriority = GetSafeIntXmlElement("OrderPriority"),

                ExtraChargeEndClient = GetSafeSingleXmlElement("ExtraChargeEndClient"),
                Amount = GetSafeSingleXmlElement("Amount"),
                FixedClientCommission = GetSafeSingleXmlElement("FixedClientCommission"),

                CategoryId = GetSafeIntXmlElement("CategoryId"),

                CarrierId = GetSafeIntXmlElement("CarrierId"),
                CarrierName = GetSafeStringXmlElement("CarrierName"),

                LegalInformation = GetSafeStringXmlElement("LegalInformation"),
            };

            string GetSafeStringXmlElement(string name)
            {
                try
                {
                    // An absent child element makes the indexer return null, which becomes an
                    // empty string.
                    return xmlElement[name]?.InnerText ?? string.Empty;
                }
                catch { }
                return string.Empty;
            }

            float GetSafeSingleXmlElement(string name)
            {
                try
                {
                    // A missing element throws on InnerText and non-numeric text throws in
                    // Convert; both are caught, so the field becomes 0. Parsing follows the
                    // current culture.
                    return Convert.ToSingle(xmlElement[name].InnerText);
                }
                catch { }
                return default;
            }

            int GetSafeIntXmlElement(string name)
            {
                try
                {
                    return Convert.ToInt32(xmlElement[name].InnerText);
                }
                catch { }
                return default;
            }
        }

        #endregion

        #region WEBSERVICE
        /// <summary>
        /// Sends the same request as WS_GetProductCategory but without the retry step.
        /// </summary>
        public ProductCategories[] WS_GetProductCategories()
        {
            var credentials = GetCredentials();
            var response = ws.GetProductsCategoriesByClientId(credentials);

            EnsureValidResponse(response.ResponseCode, response.ResponseMessage, nameof(WS_GetAllProductList));

            return response.ProductCategories;
        }
        #endregion

        #region WEBSERVICE
        /// <summary>
        /// Queries exactly two bags, 1 and 2, and stores bag n at index n-1; the response codes are
        /// not checked.
        /// </summary>
        public AccountBalance[] WS_GetBalancesbyClient()
        {
            var accountsBalance = new AccountBalance[2];

            for (short bag = 1; bag <= 2; bag++)
            {
                var response = ws.GetBalanceByBag(GetCredentials(), bag);
                accountsBalance[bag - 1] = new AccountBalance(response.BagId, response.Balance);
            }

            return accountsBalance;
        }

        /// <summary>
        /// The dates are passed through as the given strings, with store and POS taken from Config;
        /// the response code is not checked before Sales is read.
        /// </summary>
        public TransactionsSales[] GetTransactionFromPeriod(string startDate, string endDate, int categoryId)
        {
            var credentials = GetCredentials();

            return ws.GetTransactionFromPeriod(credentials, startDate, endDate, Config.StoreId, Config.PosId, categoryId).Sales;
        }
        #endregion

        #region LOCAL
        internal RequestInfo FindRequest(int transactionId)
        {
            return db.FindRequest(transactionId);
        }

        internal ResponseInfo FindResponse(int transactionId)
        {
            return db.FindResponse(transactionId);
        }

        /// <summary>
        /// Builds credentials from Config, where clerkCode and token override the configured clerk
        /// code and the stored token. Without a token this may create and register one, which calls
        /// the service.
        /// </summary>
        private PosCredentials GetCredentials(string clerkCode = null, Guid? token = null)
        {
            return new PosCredentials
            {
                StoreId = Config.StoreId,
                ClientId = Config.ClientId,
                ClerkCode = clerkCode ?? Config.ClerkId,
                PosId = Config.PosId,
                PosToken = token ?? GetPosToken(),
            };
        }

        /// <summary>
        /// Reuses the token stored in the database and creates one only when none is stored.
        /// </summary>
        private Guid GetPosToken()
        {
            var token = db.FindToken();
            return token ?? CreateToken();
        }

        /// <summary>
        /// The token is stored only after RegisterToken returns. If registration throws, nothing is
        /// saved and the next call starts with a new Guid.
        /// </summary>
        private Guid CreateToken()
        {
            var token = Guid.NewGuid();

            RegisterToken(token);

            db.Insert(token);

            return token;
        }

        private void RegisterToken(Guid token)
        {
            int registerTokenRetries = 3;

            TraceUtils.WriteLine($"[{nameof(RegisterToken)}]. max retries={registerTokenRetries}", true);

            while (true)
            {
                // The token is passed explicitly so GetCredentials does not look up or create
                // another token while this one is being registered.
                var response = ws.RegisterPosToken(GetCredentials(token: token));

                if (response.ResponseCode == RESPONSE_OK)
                {
                    TraceUtils.WriteLine($"[{nameof(RegisterToken)}]. Response OK. Token registered.", true);
                    break;
                }

                TraceUtils.WriteLine($"[{nameof(RegisterToken)}] ResponseCode: {response.ResponseCode ?? "(null)"}. ResponseMessage: {response.ResponseMessage ?? "(null)"}", true);

                // Post-decrement: the check sees 3, 2, 1 and then 0, so the fourth failed attempt
                // throws, after three one-second pauses.
                if (registerTokenRetries-- == 0)
                {
                    TraceUtils.WriteLine($"[{nameof(RegisterToken)}]. Error: max retries reached", true);
                    throw new InvalidOperationException($"No se pudo registrar token: {response.ResponseCode ?? "(null)"} - {response.ResponseMessage ?? "(null)"}");
                }

                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Reuses the stored session and asks the service for a new one only when none is stored.
        /// </summary>
        private string GetSession()
        {
            return db.FindSession() ?? CreateSession();
        }

        /// <summary>
        /// Requests a session, resends once if IsRetryRequired asks for it, and throws on a final
        /// code other than "000". It then stores the session id in the database and returns it.
        /// </summary>
        private string CreateSession()
        {
            TraceUtils.WriteLine($"[{nameof(CreateSession)}] ", true);

            var response = ws.GetSession(GetCredentials());
            if (IsRetryRequired(response.ResponseCode))
                response = ws.GetSession(GetCredentials());

            EnsureValidResponse(response.ResponseCode, response.ResponseMessage, nameof(CreateSession));

            TraceUtils.WriteLine($"[{nameof(CreateSession)}] Response OK. Session: {(response.SessionId != null ? "received" : "(null)")}", true);

            db.InsertSession(response.SessionId);

            TraceUtils.WriteLine($"[{nameof(CreateSession)}] Session stored.", true);
            return response.SessionId;
        }
        #endregion

        #region LOCAL
        public Product GetProduct(int productId)
        {
            return db.FindProduct(productId);
        }

        /// <summary>
        /// Sends the sale, copies the response's TransactionId into the request, then records the
        /// request and after it the response in both stores. The request is persisted only after
        /// the service call, with that id filled in.
        /// </summary>
        public ResponseInfo DoTransaction(RequestInfo requestInfo)
        {
            var info = WS_DoTransaction(requestInfo);

            requestInfo.ResponseTransactionId = info.TransactionId;

            Insert(requestInfo);
            Insert(info);

            return info;
        }

        /// <summary>
        /// Checks that the conciliation writer, the response and a non-blank product name are
        /// present before writing.
        /// </summary>
        public void SaveConciliationFile(ResponseInfo response, string productName, double amount)
        {
            if (ConciliationFile == null)
                throw new NullReferenceException("ConciliationFile is null.");
            if (response == null)
                throw new ArgumentNullException("response is null.");
            if (string.IsNullOrWhiteSpace(productName))
                throw new ArgumentNullException("productName is empty.");

            ConciliationFile.Save(response, productName, amount);
        }

        private void Insert(RequestInfo requestInfo)
        {
            log.Insert(requestInfo);
            db.Insert(requestInfo);
        }

        /// <summary>
        /// Sends the sale with a 30 s timeout and, when IsRetryRequired asks for it, resends once
        /// with a new session. A response with any code is returned as it is. Only an exception,
        /// such as a timeout, leads to polling with WS_CheckTransaction using the same request.
        /// </summary>
        private ResponseInfo WS_DoTransaction(RequestInfo requestInfo)
        {
            SaleRequest transactionRequest = CreateTransactionRequest(requestInfo);

            ws.Timeout = 30000; // 30 segundos

            SaleResponse transactionResponse;
            try
            {
                TraceUtils.WriteLine($"Started DoTransaction. Product: {transactionRequest.ProductId}. Amount: {transactionRequest.Amount}", true);

                transactionResponse = ws.Sale(GetCredentials(), transactionRequest);

                TraceUtils.WriteLine($"DoTransaction. transactionResponse.ResponseCode: {transactionResponse.ResponseCode}", true);

                if (IsRetryRequired(transactionResponse.ResponseCode))
                {
                    TraceUtils.WriteLine($"DoTransaction. Session expired.", true);

                    // The new session is written into the request itself, because the session
                    // travels in SaleRequest rather than in the credentials.
                    transactionRequest.Session = CreateSession();

                    TraceUtils.WriteLine($"DoTransaction. Retrying...", true);

                    transactionResponse = ws.Sale(GetCredentials(), transactionRequest);

                    TraceUtils.WriteLine($"DoTransaction. Rety transactionResponse.ResponseCode: {transactionResponse.ResponseCode}", true);
                }
            }
            catch (Exception ex)
            {
                TraceUtils.WriteLine($"DoTransaction failed: {ex.Message}", true);

                transactionResponse = null;
            }

            if (transactionResponse != null)
                return CreateResponseInfo(transactionResponse, requestInfo);

            return WS_CheckTransaction(transactionRequest, requestInfo);
        }


        /// <summary>
        /// Uses the given clerk code instead of the configured one; the response is wrapped without
        /// checking its code or resending.
        /// </summary>
        public PayNotificationResultInfo SubmitPaymentNotification(string clerkCode, string amount, string bank, string documentNumber, string documentDateyyyyMMdd, string originAccountNumber, string paymentMethod, short carrierId)
        {
            var credentials = GetCredentials(clerkCode: clerkCode);

            var response = ws.SubmitPayNotification(
                credentials,
                amount,
                bank,
                documentNumber,
                documentDateyyyyMMdd,
                originAccountNumber,
                paymentMethod,
                carrierId);

            return CreateResultInfo(response, amount, bank, documentNumber, documentDateyyyyMMdd, originAccountNumber, paymentMethod, carrierId);
        }

        /// <summary>
        /// Polls CheckSale with a 7 s timeout until one call returns a response of any code or 42 s
        /// have passed since the loop began, with no pause between attempts. If every call times
        /// out at 7 s, about six attempts fit. An expired session is renewed and the check resent,
        /// and exceptions only lead to the next pass.
        /// </summary>
        private ResponseInfo WS_CheckTransaction(SaleRequest request, RequestInfo requestInfo)
        {
            ws.Timeout = 7000; // 7 segundos

            int waitTime = 42; // 42 SEGUNDOS

            // Starts at zero so the first pass always runs.
            TimeSpan timeSpan = DateTime.Now - DateTime.Now;

            DateTime now = DateTime.Now;

            while (timeSpan < new TimeSpan(0, 0, 0, waitTime))
            {
                SaleResponse transactionResponse;
                try
                {
                    TraceUtils.WriteLine($"Started CheckTransaction. Product: {request.ProductId}. Amount: {request.Amount}", true);

                    transactionResponse = ws.CheckSale(GetCredentials(), request);

                    TraceUtils.WriteLine($"CheckTransaction. transactionResponse.ResponseCode: {transactionResponse.ResponseCode}", true);

                    if (transactionResponse.ResponseCode == RESPONSE_SESSION_EXPIRED)
                    {
                        TraceUtils.WriteLine($"CheckTransaction. Session expired.", true);

                        request.Session = CreateSession();

                        TraceUtils.WriteLine($"Retarted CheckTransaction. Product: {request.ProductId}. Amount: {request.Amount}", true);

                        transactionResponse = ws.CheckSale(GetCredentials(), request);
                    }
                }
                catch (Exception ex)
                {
                    TraceUtils.WriteLine($"CheckTransaction failed: {ex.Message}", true);

                    transactionResponse = null;
                }

                if (transactionResponse != null)
                {
                    if (transactionResponse.ResponseCode == RESPONSE_SESSION_EXPIRED)
                    {
                        request.Session = CreateSession();
                        try
                        {
                            TraceUtils.WriteLine($"Retarted CheckTransaction. Product: {request.ProductId}. Amount: {request.Amount}", true);

                            transactionResponse = ws.CheckSale(GetCredentials(), request);
                        }
                        catch (Exception ex)
                        {
                            TraceUtils.WriteLine($"CheckTransaction failed: {ex.Message}", true);
                            transactionResponse = null;
                        }
                    }

                    if (transactionResponse != null)
                        return CreateResponseInfo(transactionResponse, requestInfo);
                }

                // Elapsed time is measured from now, which was taken before the first call.
                timeSpan = DateTime.Now - now;
                Console.WriteLine(timeSpan);
            }

            return TimeoutTransaction(); // TimeOut reached.
        }

        /// <summary>
        /// Returned when polling never got an answer: code "99**" differs from "000",
        /// ResponseInfoId is 0, and the message asks for the transaction to be checked because its
        /// outcome is unknown.
        /// </summary>
        private ResponseInfo TimeoutTransaction()
        {
            return new ResponseInfo
            {
                ResponseInfoId = 0,
                ResponseCode = "99**",
                ResponseMessage = "Error de comunicación, favor de revisar la transacción",
                TransactionDate = DateTime.Now,

                ProviderAuthorization = string.Empty,

                LegalInformation = string.Empty,

                AditionalInfo1 = string.Empty,
                AditionalInfo2 = string.Empty,
                AditionalInfo3 = string.Empty,
                AditionalInfo4 = string.Empty,
                AditionalInfo5 = string.Empty,
                AditionalInfo6 = string.Empty,
            };
        }

        private PayNotificationResultInfo CreateResultInfo(SubmitPayNotificationResponse source, string amount, string bank, string documentNumber, string documentDateyyyyMMdd, string originAccountNumber, string paymentMethod, short carrierId)
        {
            // Uses PaymentId as the record id when it parses to a non-zero int. For "1234" the id
            // is 1234, while "0", null or "A1" get a random non-negative number.
            int GetNoZeroId(string paymentId)
            {
                if (int.TryParse(paymentId, out var result) && result != 0)
                    return result;

                return new Random().Next();
            }

            return new PayNotificationResultInfo()
            {
                PayNotificationResultInfoId = GetNoZeroId(source.PaymentId),

                PaymentId = source.PaymentId,
                ResponseCode = source.ResponseCode,
                ResponseMessage = source.ResponseMessage,

                Amount = amount,
                BankName = bank,
                Folio = documentNumber,
                PaymentDate = documentDateyyyyMMdd,
                LastAccountDigits = originAccountNumber,
                PaymentMethod = paymentMethod,
                CarrierId = carrierId,
            };
        }

        /// <summary>
        /// The clerk-code response carries only code and message, so the other ResponseInfo fields
        /// keep their defaults.
        /// </summary>
        private ResponseInfo CreateBasicResponseInfo(ChangeClerkCodeResponse source)
        {
            TraceUtils.WriteLine("Creating Response. Code: " + (source.ResponseCode ?? "(NULL)") + ". Message: " + (source.ResponseMessage ?? "(NULL)"), true);
            return new ResponseInfo()
            {
                ResponseCode = source.ResponseCode,
                ResponseMessage = source.ResponseMessage,
            };
        }

        /// <summary>
        /// The service's TransactionId becomes ResponseInfoId.
        /// </summary>
        private ResponseInfo CreateBasicResponseInfo(SaleResponse source)
        {
            TraceUtils.WriteLine("Creating Response. Code: " + (source.ResponseCode ?? "(NULL)") + ". Message: " + (source.ResponseMessage ?? "(NULL)"), true);
            return new ResponseInfo()
            {
                ResponseInfoId = source.TransactionId,
                ResponseCode = source.ResponseCode,
                ResponseMessage = source.ResponseMessage,

                TransactionDate = source.TransactionDate,

                ProviderAuthorization = source.ProviderAuthorization,

                LegalInformation = source.LegalInformation,

                AditionalInfo1 = source.AditionalInfo1,
                AditionalInfo2 = source.AditionalInfo2,
                AditionalInfo3 = source.AditionalInfo3,
                AditionalInfo4 = source.AditionalInfo4,
                AditionalInfo5 = source.AditionalInfo5,
                AditionalInfo6 = source.AditionalInfo6,
            };
        }

        /// <summary>
        /// The references come from the request, not from the sale response.
        /// </summary>
        private ResponseInfo CreateResponseInfo(SaleResponse source, RequestInfo requestInfo)
        {
            var responseInfo = CreateBasicResponseInfo(source);

            responseInfo.Reference1 = requestInfo.Reference1;
            responseInfo.Reference2 = requestInfo.Reference2;
            responseInfo.Reference3 = requestInfo.Reference3;

            return responseInfo;
        }

        /// <summary>
        /// Copies clerk code, client, store and POS from Config into a local request record as they
        /// are at this moment; the session is added later by the SaleRequest overload.
        /// </summary>
        public RequestInfo CreateTransactionRequest(int productId, double amount, int posTransactionId, string ref1, string ref2, string ref3)
        {
            return new RequestInfo
            {
                Amount = amount,
                ClerkCode = Config.ClerkId,
                ClientId = Config.ClientId,
                PosId = Config.PosId,
                PosTransactionId = posTransactionId,
                ProductId = productId,
                Reference1 = ref1,
                Reference2 = ref2,
                Reference3 = ref3,
                StoreId = Config.StoreId,
            };
        }

        /// <summary>
        /// GetSession may call the service to open a session when none is stored, so building the
        /// request can fail before the sale is sent.
        /// </summary>
        public SaleRequest CreateTransactionRequest(RequestInfo requestInfo)
        {
            return new SaleRequest
            {
                Amount = requestInfo.Amount,
                Session = GetSession(),
                PosTransactionId = requestInfo.PosTransactionId,
                ProductId = requestInfo.ProductId,
                Reference1 = requestInfo.Reference1,
                Reference2 = requestInfo.Reference2,
                Reference3 = requestInfo.Reference3,
            };
        }
        #endregion
        #endregion
    }
}
