// Stand-in for the RPM sale SOAP service: the contract of the operations mrRPM calls.
using System.ServiceModel;
using dorladex.mrRPM.RPMWebService;

namespace dorladex.Stubs.SaleService
{
    [ServiceContract(Namespace = "http://tempuri.org/")]
    public interface ISaleService
    {
        [OperationContract] GetSessionResponse GetSession(PosCredentials credentials);
        [OperationContract] RegisterPosTokenResponse RegisterPosToken(PosCredentials credentials);
        [OperationContract] GetAvailableCarriersResponse GetAvailableCarriers(PosCredentials credentials);
        [OperationContract] GetAllProductExtendListResponse GetAllProductExtendList(PosCredentials credentials);
        [OperationContract] GetProductCategoryByClientIdResponse GetProductsCategoriesByClientId(PosCredentials credentials);
        [OperationContract] GetAvailablePaymentMethodsResponse GetAvailablePaymentMethods(PosCredentials credentials);
        [OperationContract] GetAvailableBanksResponse GetAvailableBanks(PosCredentials credentials);
        [OperationContract] GetBalanceByBagResponse GetBalanceByBag(PosCredentials credentials, short bagId);
        [OperationContract] ChangeClerkCodeResponse ChangeClerkCode(PosCredentials credentials, string newClerkCode);
        [OperationContract] SubmitPayNotificationResponse SubmitPayNotification(PosCredentials credentials, string amount, string bank, string documentNumber, string documentDateyyyyMMdd, string originAccountNumber, string paymentMethod, short carrierId);
        [OperationContract] SaleResponse Sale(PosCredentials credentials, SaleRequest request);
        [OperationContract] SaleResponse CheckSale(PosCredentials credentials, SaleRequest request);
        [OperationContract] GetTransactionFromPeriodResponse GetTransactionFromPeriod(PosCredentials credentials, string startDate, string endDate, int storeId, int posId, int categoryId);
    }
}
