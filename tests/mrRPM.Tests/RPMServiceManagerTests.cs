/*
 * Checks how the service manager keeps and reuses its token, session, clerk code and product sync,
 * using a local sale service process and the local database. Results are read from the service's
 * records file and from the database. Each test calls Configure first, which writes a fresh
 * mrRPM.xml and empty database, then builds a manager. The shared service keeps recording across
 * tests, so field counts are compared as before-and-after deltas, never as absolute values.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using dorladex.mrRPM.Persistence;
using Xunit;
using static dorladex.mrRPM.Tests.TestEnvironment;

namespace dorladex.mrRPM.Tests
{
    [Collection("mrRPM")]
    public class RPMServiceManagerTests
    {
        /// <summary>
        /// xUnit injects the one service process shared by the mrRPM collection, so its records
        /// also hold requests made by earlier tests.
        /// </summary>
        private readonly SaleServiceStub stub;

        public RPMServiceManagerTests(SaleServiceStub stub)
        {
            this.stub = stub;
        }

        [Fact]
        public void TheTokenIsRegisteredOnceAndThenReused()
        {
            var database = Configure(stub.Url);
            var tokens = stub.Count("Token");
            var manager = CreateManager();

            manager.WS_GetProductCategories();
            manager.WS_GetBalancesbyClient();

            // Two calls add only one Token field to the records, so the second call reused the
            // token saved in the database. The saved token must be a value the service actually
            // saw.
            Assert.Equal(tokens + 1, stub.Count("Token"));
            Assert.Contains(new PersistenceLiteDB(database, "10").FindToken().ToString(), stub.Records);
        }

        [Fact]
        public void TheSessionIsReusedWithinTheDayAndAnUnknownOneIsReplaced()
        {
            var database = Configure(stub.Url);
            var manager = CreateManager();
            var db = new PersistenceLiteDB(database, "10");
            // UpdateProducts runs before the session count is taken, so any session it opens stays
            // out of the delta.
            manager.UpdateProducts();
            var sessions = stub.Count("SessionId");

            Assert.Equal("000", manager.DoTransaction(manager.CreateTransactionRequest(101, 50, 7401, "5500000001", "", "")).ResponseCode);
            Assert.Equal("000", manager.DoTransaction(manager.CreateTransactionRequest(101, 50, 7402, "5500000002", "", "")).ResponseCode);
            // Two transactions in a row add exactly one SessionId, so the second one reused the
            // stored session.
            Assert.Equal(sessions + 1, stub.Count("SessionId"));

            // Overwriting the stored session with one the service never issued must make the next
            // transaction get and save a new session that shows up in the records.
            db.InsertSession("desconocida");
            Assert.Equal("000", manager.DoTransaction(manager.CreateTransactionRequest(101, 50, 7403, "5500000003", "", "")).ResponseCode);
            Assert.NotEqual("desconocida", db.FindSession());
            Assert.Contains(db.FindSession(), stub.Records);
        }

        [Fact]
        public void AnExpiredClerkCodeIsChangedSavedAndRetried()
        {
            // A separate service process whose data file is edited by string replacement, so the
            // clerk code comes back expired. Disposing it stops only this process; the shared one
            // keeps running.
            using (var expired = new SaleServiceStub(data => data.Replace("2099-12-31", "2020-01-01")))
            {
                Configure(expired.Url);
                var manager = CreateManager();

                // The call still returns all three products, which shows the manager changed the
                // clerk code and retried.
                Assert.Equal(3, manager.WS_GetAllProductExtendList().Length);

                // Regex.Match takes the first ClerkCode value the service recorded. It must differ
                // from the configured code and be written back to mrRPM.xml as ClerkId.
                var clerkCode = Regex.Match(expired.Records, "\"ClerkCode\": \"(.*?)\"").Groups[1].Value;
                Assert.NotEqual(ClerkCode, clerkCode);
                Assert.Contains($"<ClerkId>{clerkCode}</ClerkId>", File.ReadAllText(Path.Combine(ExeDirectory, "mrRPM.xml")));
            }
        }

        [Fact]
        public void ProductsAreSyncedOncePerDay()
        {
            var database = Configure(stub.Url);
            var manager = CreateManager();
            var db = new PersistenceLiteDB(database, "10");

            // The first sync stores a timestamp and loads product 201; an immediate second sync
            // leaves that timestamp unchanged.
            manager.SyncProducts();
            var lastSync = db.FindLastSync(SyncFactory.ProductSyncId);
            Assert.NotNull(manager.GetProduct(201));

            manager.SyncProducts();
            Assert.Equal(lastSync, db.FindLastSync(SyncFactory.ProductSyncId));

            // Backdating the sync record by two days makes the next call sync again, so the
            // timestamp moves to within the last minute.
            db.Insert(new SyncInfo { Id = SyncFactory.ProductSyncId, Timestamp = DateTime.Now.AddDays(-2) });
            manager.SyncProducts();
            Assert.True(db.FindLastSync(SyncFactory.ProductSyncId) > DateTime.Now.AddMinutes(-1));
        }
    }
}
