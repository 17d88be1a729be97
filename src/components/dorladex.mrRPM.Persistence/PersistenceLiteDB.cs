/*
 * Stores records in a LiteDB file. Every call goes through Use, which opens a new database and
 * disposes it afterwards, with one collection per record type named after the class. Sync times,
 * products, responses, the token and the session are upserted, so a record whose key already
 * exists is replaced. Requests are always inserted as new documents. The token and the session are
 * read from id 1, and a session is returned only while it is still current.
 */
using System;
using System.Collections.Generic;
using dorladex.mrRPM.Data;
using LiteDB;

namespace dorladex.mrRPM.Persistence
{
    public class PersistenceLiteDB : IPersistence
    {
        private string ConnectionString { get; set; }

        public PersistenceLiteDB(string connectionString, string storeId)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// The database is disposed before the result is returned, so action must produce a
        /// finished value and not anything that still reads from it.
        /// </summary>
        private TResult Use<T, TResult>(Func<ILiteCollection<T>, TResult> action)
        {
            using (var db = new LiteDatabase(ConnectionString))
            {
                return action(db.GetCollection<T>(typeof(T).Name));
            }
        }

        public DateTime FindLastSync(int syncId)
        {
            // A sync id that is not stored reads back as DateTime.MinValue, the earliest possible
            // date.
            return Use<SyncInfo, DateTime>(c => c.FindById(syncId)?.Timestamp ?? DateTime.MinValue);
        }

        public void Insert(SyncInfo sync)
        {
            Use<SyncInfo, bool>(c => c.Upsert(sync));
        }

        public void Upsert(List<Product> products)
        {
            Use<Product, int>(c => c.Upsert(products));
        }

        public void Insert(RequestInfo request)
        {
            Use<RequestInfo, BsonValue>(c => c.Insert(request));
        }

        public void Insert(ResponseInfo response)
        {
            Use<ResponseInfo, bool>(c => c.Upsert(response));
        }

        public RequestInfo FindRequestByPosTransactionId(int posTransactionId)
        {
            // FindOne returns the first match or null; requests are never replaced, so more than
            // one may share a point-of-sale id.
            return Use<RequestInfo, RequestInfo>(c => c.FindOne(r => r.PosTransactionId == posTransactionId));
        }

        public RequestInfo FindRequest(int transactionId)
        {
            return Use<RequestInfo, RequestInfo>(c => c.FindOne(r => r.ResponseTransactionId == transactionId));
        }

        public ResponseInfo FindResponse(int transactionId)
        {
            return Use<ResponseInfo, ResponseInfo>(c => c.FindById(transactionId));
        }

        public Guid? FindToken()
        {
            return Use<TokenInfo, Guid?>(c => c.FindById(1)?.Token);
        }

        public void Insert(Guid token)
        {
            Use<TokenInfo, bool>(c => c.Upsert(new TokenInfo(token)));
        }

        // La sesión sirve el día en que se guardó.
        public string FindSession()
        {
            var session = Use<SessionInfo, SessionInfo>(c => c.FindById(1));
            return session != null && session.Timestamp.IsSameDate(DateTime.Now) ? session.Session : null;
        }

        public void InsertSession(string session)
        {
            Use<SessionInfo, bool>(c => c.Upsert(new SessionInfo(session)));
        }

        public Product FindProduct(int productId)
        {
            return Use<Product, Product>(c => c.FindById(productId));
        }
    }
}
