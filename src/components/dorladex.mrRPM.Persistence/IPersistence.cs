/*
 * Storage contract for sync times, products, requests, responses, one token and one session, with
 * a lookup next to each writer. FindRequest searches by the response's transaction id, not by
 * anything the request assigns itself.
 */
using System;
using System.Collections.Generic;
using dorladex.mrRPM.Data;

namespace dorladex.mrRPM.Persistence
{
    public interface IPersistence
    {
        DateTime FindLastSync(int syncId);

        void Insert(SyncInfo sync);

        void Upsert(List<Product> products);

        void Insert(RequestInfo request);

        void Insert(ResponseInfo response);

        RequestInfo FindRequestByPosTransactionId(int posTransactionId);

        RequestInfo FindRequest(int transactionId);

        ResponseInfo FindResponse(int transactionId);

        Guid? FindToken();

        void Insert(Guid token);

        string FindSession();

        void InsertSession(string session);

        Product FindProduct(int productId);
    }
}
