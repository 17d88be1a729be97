/*
 * A write-only log store. Each write turns its record into XML and saves it as a new file named
 * from the store id, the record kind, a local timestamp to the millisecond and a counter shared by
 * the whole process. Every lookup throws NotSupportedException. A product list becomes a single
 * file, and the token and session are wrapped in their info objects before saving.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using dorladex.mrRPM.Data;
using dorladex.Utils;

namespace dorladex.mrRPM.Persistence
{
    // Bitácora: guarda cada registro que recibe como un archivo XML.
    public class PersistenceFilesystem : IPersistence
    {
        /// <summary>
        /// Static, so every instance shares this counter, which keeps file names unique when two
        /// saves fall in the same millisecond.
        /// </summary>
        private static int Sequence;

        private string Directory { get; set; }

        private string StoreId { get; set; }

        public PersistenceFilesystem(string directory, string storeId)
        {
            Directory = directory;
            StoreId = storeId;
            // Written in full because the Directory property hides the System.IO type; a folder
            // that already exists is left as it is.
            System.IO.Directory.CreateDirectory(directory);
        }

        private void Save(string name, object record)
        {
            // Example: store "12", kind "Request" and counter 3 give 12_Request_<17-digit
            // stamp>_3.xml.
            var file = $"{StoreId}_{name}_{DateTime.Now:yyyyMMddHHmmssfff}_{Interlocked.Increment(ref Sequence)}.xml";
            FileUtils.SaveToFile(Path.Combine(Directory, file), Utils.Utils.Serialize(record));
        }

        public void Insert(SyncInfo sync) => Save("Sync", sync);

        public void Upsert(List<Product> products) => Save("Products", products);

        public void Insert(RequestInfo request) => Save("Request", request);

        public void Insert(ResponseInfo response) => Save("Response", response);

        public void Insert(Guid token) => Save("Token", new TokenInfo(token));

        public void InsertSession(string session) => Save("Session", new SessionInfo(session));

        public DateTime FindLastSync(int syncId) => throw new NotSupportedException();

        public RequestInfo FindRequestByPosTransactionId(int posTransactionId) => throw new NotSupportedException();

        public RequestInfo FindRequest(int transactionId) => throw new NotSupportedException();

        public ResponseInfo FindResponse(int transactionId) => throw new NotSupportedException();

        public Guid? FindToken() => throw new NotSupportedException();

        public string FindSession() => throw new NotSupportedException();

        public Product FindProduct(int productId) => throw new NotSupportedException();
    }
}
