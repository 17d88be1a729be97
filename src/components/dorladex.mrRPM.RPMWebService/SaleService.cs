#pragma warning disable 1591

namespace dorladex.mrRPM.RPMWebService {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SaleServiceSoap", Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ResponseBase))]
    public partial class SaleService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public SaleService() {
            this.Url = "http://localhost/SaleService.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSession", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetSessionResponse GetSession(PosCredentials credentials) {
            object[] results = this.Invoke("GetSession", new object[] {
                        credentials});
            return ((GetSessionResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RegisterPosToken", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RegisterPosTokenResponse RegisterPosToken(PosCredentials credentials) {
            object[] results = this.Invoke("RegisterPosToken", new object[] {
                        credentials});
            return ((RegisterPosTokenResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAvailableCarriers", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetAvailableCarriersResponse GetAvailableCarriers(PosCredentials credentials) {
            object[] results = this.Invoke("GetAvailableCarriers", new object[] {
                        credentials});
            return ((GetAvailableCarriersResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllProductExtendList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetAllProductExtendListResponse GetAllProductExtendList(PosCredentials credentials) {
            object[] results = this.Invoke("GetAllProductExtendList", new object[] {
                        credentials});
            return ((GetAllProductExtendListResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetProductsCategoriesByClientId", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetProductCategoryByClientIdResponse GetProductsCategoriesByClientId(PosCredentials credentials) {
            object[] results = this.Invoke("GetProductsCategoriesByClientId", new object[] {
                        credentials});
            return ((GetProductCategoryByClientIdResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAvailablePaymentMethods", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetAvailablePaymentMethodsResponse GetAvailablePaymentMethods(PosCredentials credentials) {
            object[] results = this.Invoke("GetAvailablePaymentMethods", new object[] {
                        credentials});
            return ((GetAvailablePaymentMethodsResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAvailableBanks", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetAvailableBanksResponse GetAvailableBanks(PosCredentials credentials) {
            object[] results = this.Invoke("GetAvailableBanks", new object[] {
                        credentials});
            return ((GetAvailableBanksResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBalanceByBag", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetBalanceByBagResponse GetBalanceByBag(PosCredentials credentials, short bagId) {
            object[] results = this.Invoke("GetBalanceByBag", new object[] {
                        credentials,
                        bagId});
            return ((GetBalanceByBagResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangeClerkCode", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ChangeClerkCodeResponse ChangeClerkCode(PosCredentials credentials, string newClerkCode) {
            object[] results = this.Invoke("ChangeClerkCode", new object[] {
                        credentials,
                        newClerkCode});
            return ((ChangeClerkCodeResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SubmitPayNotification", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SubmitPayNotificationResponse SubmitPayNotification(PosCredentials credentials, string amount, string bank, string documentNumber, string documentDateyyyyMMdd, string originAccountNumber, string paymentMethod, short carrierId) {
            object[] results = this.Invoke("SubmitPayNotification", new object[] {
                        credentials,
                        amount,
                        bank,
                        documentNumber,
                        documentDateyyyyMMdd,
                        originAccountNumber,
                        paymentMethod,
                        carrierId});
            return ((SubmitPayNotificationResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Sale", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SaleResponse Sale(PosCredentials credentials, SaleRequest request) {
            object[] results = this.Invoke("Sale", new object[] {
                        credentials,
                        request});
            return ((SaleResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CheckSale", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public SaleResponse CheckSale(PosCredentials credentials, SaleRequest request) {
            object[] results = this.Invoke("CheckSale", new object[] {
                        credentials,
                        request});
            return ((SaleResponse)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTransactionFromPeriod", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public GetTransactionFromPeriodResponse GetTransactionFromPeriod(PosCredentials credentials, string startDate, string endDate, int storeId, int posId, int categoryId) {
            object[] results = this.Invoke("GetTransactionFromPeriod", new object[] {
                        credentials,
                        startDate,
                        endDate,
                        storeId,
                        posId,
                        categoryId});
            return ((GetTransactionFromPeriodResponse)(results[0]));
        }
    }
}

#pragma warning restore 1591
