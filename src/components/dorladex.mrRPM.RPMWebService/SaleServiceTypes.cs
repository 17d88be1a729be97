#pragma warning disable 1591

namespace dorladex.mrRPM.RPMWebService {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PosCredentials {
        
        private int clientIdField;
        
        private int storeIdField;
        
        private int posIdField;
        
        private string clerkCodeField;
        
        private System.Guid posTokenField;
        
        /// <remarks/>
        public int ClientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        /// <remarks/>
        public int StoreId {
            get {
                return this.storeIdField;
            }
            set {
                this.storeIdField = value;
            }
        }
        
        /// <remarks/>
        public int PosId {
            get {
                return this.posIdField;
            }
            set {
                this.posIdField = value;
            }
        }
        
        /// <remarks/>
        public string ClerkCode {
            get {
                return this.clerkCodeField;
            }
            set {
                this.clerkCodeField = value;
            }
        }
        
        /// <remarks/>
        public System.Guid PosToken {
            get {
                return this.posTokenField;
            }
            set {
                this.posTokenField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SaleRequest {
        
        private int productIdField;
        
        private double amountField;
        
        private int posTransactionIdField;
        
        private string sessionField;
        
        private string reference1Field;
        
        private string reference2Field;
        
        private string reference3Field;
        
        /// <remarks/>
        public int ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        /// <remarks/>
        public double Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public int PosTransactionId {
            get {
                return this.posTransactionIdField;
            }
            set {
                this.posTransactionIdField = value;
            }
        }
        
        /// <remarks/>
        public string Session {
            get {
                return this.sessionField;
            }
            set {
                this.sessionField = value;
            }
        }
        
        /// <remarks/>
        public string Reference1 {
            get {
                return this.reference1Field;
            }
            set {
                this.reference1Field = value;
            }
        }
        
        /// <remarks/>
        public string Reference2 {
            get {
                return this.reference2Field;
            }
            set {
                this.reference2Field = value;
            }
        }
        
        /// <remarks/>
        public string Reference3 {
            get {
                return this.reference3Field;
            }
            set {
                this.reference3Field = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class Carrier {
        
        private int carrierIdField;
        
        private string carrierNameField;
        
        /// <remarks/>
        public int CarrierId {
            get {
                return this.carrierIdField;
            }
            set {
                this.carrierIdField = value;
            }
        }
        
        /// <remarks/>
        public string CarrierName {
            get {
                return this.carrierNameField;
            }
            set {
                this.carrierNameField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ProductExtended {
        
        private int productIdField;
        
        private string productNameField;
        
        private string reference1Field;
        
        private string reference2Field;
        
        private string reference3Field;
        
        private int lenghtRef1Field;
        
        private int lenghtRef2Field;
        
        private int lenghtRef3Field;
        
        private string extraInfoContent1Field;
        
        private string extraInfoContent2Field;
        
        private string extraInfoContent3Field;
        
        private int orderPriorityField;
        
        private float extraChargeEndClientField;
        
        private float amountField;
        
        private bool fixAmountField;
        
        private int categoryIdField;
        
        private int carrierIdField;
        
        private string legalInformationField;
        
        /// <remarks/>
        public int ProductId {
            get {
                return this.productIdField;
            }
            set {
                this.productIdField = value;
            }
        }
        
        /// <remarks/>
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        /// <remarks/>
        public string Reference1 {
            get {
                return this.reference1Field;
            }
            set {
                this.reference1Field = value;
            }
        }
        
        /// <remarks/>
        public string Reference2 {
            get {
                return this.reference2Field;
            }
            set {
                this.reference2Field = value;
            }
        }
        
        /// <remarks/>
        public string Reference3 {
            get {
                return this.reference3Field;
            }
            set {
                this.reference3Field = value;
            }
        }
        
        /// <remarks/>
        public int LenghtRef1 {
            get {
                return this.lenghtRef1Field;
            }
            set {
                this.lenghtRef1Field = value;
            }
        }
        
        /// <remarks/>
        public int LenghtRef2 {
            get {
                return this.lenghtRef2Field;
            }
            set {
                this.lenghtRef2Field = value;
            }
        }
        
        /// <remarks/>
        public int LenghtRef3 {
            get {
                return this.lenghtRef3Field;
            }
            set {
                this.lenghtRef3Field = value;
            }
        }
        
        /// <remarks/>
        public string ExtraInfoContent1 {
            get {
                return this.extraInfoContent1Field;
            }
            set {
                this.extraInfoContent1Field = value;
            }
        }
        
        /// <remarks/>
        public string ExtraInfoContent2 {
            get {
                return this.extraInfoContent2Field;
            }
            set {
                this.extraInfoContent2Field = value;
            }
        }
        
        /// <remarks/>
        public string ExtraInfoContent3 {
            get {
                return this.extraInfoContent3Field;
            }
            set {
                this.extraInfoContent3Field = value;
            }
        }
        
        /// <remarks/>
        public int OrderPriority {
            get {
                return this.orderPriorityField;
            }
            set {
                this.orderPriorityField = value;
            }
        }
        
        /// <remarks/>
        public float ExtraChargeEndClient {
            get {
                return this.extraChargeEndClientField;
            }
            set {
                this.extraChargeEndClientField = value;
            }
        }
        
        /// <remarks/>
        public float Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public bool FixAmount {
            get {
                return this.fixAmountField;
            }
            set {
                this.fixAmountField = value;
            }
        }
        
        /// <remarks/>
        public int CategoryId {
            get {
                return this.categoryIdField;
            }
            set {
                this.categoryIdField = value;
            }
        }
        
        /// <remarks/>
        public int CarrierId {
            get {
                return this.carrierIdField;
            }
            set {
                this.carrierIdField = value;
            }
        }
        
        /// <remarks/>
        public string LegalInformation {
            get {
                return this.legalInformationField;
            }
            set {
                this.legalInformationField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ProductCategories {
        
        private int productCategoryIdField;
        
        private string productCategoryNameField;
        
        private System.DateTime lastUpdateDateField;
        
        private string imageUrlField;
        
        /// <remarks/>
        public int ProductCategoryId {
            get {
                return this.productCategoryIdField;
            }
            set {
                this.productCategoryIdField = value;
            }
        }
        
        /// <remarks/>
        public string ProductCategoryName {
            get {
                return this.productCategoryNameField;
            }
            set {
                this.productCategoryNameField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime LastUpdateDate {
            get {
                return this.lastUpdateDateField;
            }
            set {
                this.lastUpdateDateField = value;
            }
        }
        
        /// <remarks/>
        public string ImageUrl {
            get {
                return this.imageUrlField;
            }
            set {
                this.imageUrlField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class TransactionsSales {
        
        private int transactionIdField;
        
        private int clientIdField;
        
        private int posIdField;
        
        private System.DateTime transactionDateField;
        
        private string productNameField;
        
        private string carrierNameField;
        
        private float amountField;
        
        private float totalChargeField;
        
        private string authorizationField;
        
        private string responseCodeField;
        
        private string internalResponseMessageField;
        
        private int pOSTransactionIdField;
        
        private string reference1Field;
        
        private string reference2Field;
        
        private string reference3Field;
        
        private string storeNameField;
        
        private float clientUtilityField;
        
        private int storeIdField;
        
        private int productCategoryIdField;
        
        /// <remarks/>
        public int TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public int ClientId {
            get {
                return this.clientIdField;
            }
            set {
                this.clientIdField = value;
            }
        }
        
        /// <remarks/>
        public int PosId {
            get {
                return this.posIdField;
            }
            set {
                this.posIdField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TransactionDate {
            get {
                return this.transactionDateField;
            }
            set {
                this.transactionDateField = value;
            }
        }
        
        /// <remarks/>
        public string ProductName {
            get {
                return this.productNameField;
            }
            set {
                this.productNameField = value;
            }
        }
        
        /// <remarks/>
        public string CarrierName {
            get {
                return this.carrierNameField;
            }
            set {
                this.carrierNameField = value;
            }
        }
        
        /// <remarks/>
        public float Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public float TotalCharge {
            get {
                return this.totalChargeField;
            }
            set {
                this.totalChargeField = value;
            }
        }
        
        /// <remarks/>
        public string Authorization {
            get {
                return this.authorizationField;
            }
            set {
                this.authorizationField = value;
            }
        }
        
        /// <remarks/>
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        public string InternalResponseMessage {
            get {
                return this.internalResponseMessageField;
            }
            set {
                this.internalResponseMessageField = value;
            }
        }
        
        /// <remarks/>
        public int POSTransactionId {
            get {
                return this.pOSTransactionIdField;
            }
            set {
                this.pOSTransactionIdField = value;
            }
        }
        
        /// <remarks/>
        public string Reference1 {
            get {
                return this.reference1Field;
            }
            set {
                this.reference1Field = value;
            }
        }
        
        /// <remarks/>
        public string Reference2 {
            get {
                return this.reference2Field;
            }
            set {
                this.reference2Field = value;
            }
        }
        
        /// <remarks/>
        public string Reference3 {
            get {
                return this.reference3Field;
            }
            set {
                this.reference3Field = value;
            }
        }
        
        /// <remarks/>
        public string StoreName {
            get {
                return this.storeNameField;
            }
            set {
                this.storeNameField = value;
            }
        }
        
        /// <remarks/>
        public float ClientUtility {
            get {
                return this.clientUtilityField;
            }
            set {
                this.clientUtilityField = value;
            }
        }
        
        /// <remarks/>
        public int StoreId {
            get {
                return this.storeIdField;
            }
            set {
                this.storeIdField = value;
            }
        }
        
        /// <remarks/>
        public int ProductCategoryId {
            get {
                return this.productCategoryIdField;
            }
            set {
                this.productCategoryIdField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetSessionResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegisterPosTokenResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetAvailableCarriersResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetAllProductExtendListResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetProductCategoryByClientIdResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetAvailablePaymentMethodsResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetAvailableBanksResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetBalanceByBagResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ChangeClerkCodeResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SubmitPayNotificationResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SaleResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetTransactionFromPeriodResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CheckReferenceResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CedixRResponse))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public abstract partial class ResponseBase {
        
        private string responseCodeField;
        
        private string responseMessageField;
        
        /// <remarks/>
        public string ResponseCode {
            get {
                return this.responseCodeField;
            }
            set {
                this.responseCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ResponseMessage {
            get {
                return this.responseMessageField;
            }
            set {
                this.responseMessageField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetSessionResponse : ResponseBase {
        
        private string sessionIdField;
        
        /// <remarks/>
        public string SessionId {
            get {
                return this.sessionIdField;
            }
            set {
                this.sessionIdField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RegisterPosTokenResponse : ResponseBase {
        
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetAvailableCarriersResponse : ResponseBase {
        
        private Carrier[] carrierListField;
        
        /// <remarks/>
        public Carrier[] CarrierList {
            get {
                return this.carrierListField;
            }
            set {
                this.carrierListField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetAllProductExtendListResponse : ResponseBase {
        
        private ProductExtended[] productExtendedListField;
        
        /// <remarks/>
        public ProductExtended[] ProductExtendedList {
            get {
                return this.productExtendedListField;
            }
            set {
                this.productExtendedListField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetProductCategoryByClientIdResponse : ResponseBase {
        
        private ProductCategories[] productCategoriesField;
        
        /// <remarks/>
        public ProductCategories[] ProductCategories {
            get {
                return this.productCategoriesField;
            }
            set {
                this.productCategoriesField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetAvailablePaymentMethodsResponse : ResponseBase {
        
        private string[] paymentMethodsField;
        
        /// <remarks/>
        public string[] PaymentMethods {
            get {
                return this.paymentMethodsField;
            }
            set {
                this.paymentMethodsField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetAvailableBanksResponse : ResponseBase {
        
        private string[] availableBanksField;
        
        /// <remarks/>
        public string[] AvailableBanks {
            get {
                return this.availableBanksField;
            }
            set {
                this.availableBanksField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetBalanceByBagResponse : ResponseBase {
        
        private string bagIdField;
        
        private decimal balanceField;
        
        /// <remarks/>
        public string BagId {
            get {
                return this.bagIdField;
            }
            set {
                this.bagIdField = value;
            }
        }
        
        /// <remarks/>
        public decimal Balance {
            get {
                return this.balanceField;
            }
            set {
                this.balanceField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class ChangeClerkCodeResponse : ResponseBase {
        
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SubmitPayNotificationResponse : ResponseBase {
        
        private string paymentIdField;
        
        /// <remarks/>
        public string PaymentId {
            get {
                return this.paymentIdField;
            }
            set {
                this.paymentIdField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SaleResponse : ResponseBase {
        
        private int transactionIdField;
        
        private System.DateTime transactionDateField;
        
        private string providerAuthorizationField;
        
        private string legalInformationField;
        
        private string aditionalInfo1Field;
        
        private string aditionalInfo2Field;
        
        private string aditionalInfo3Field;
        
        private string aditionalInfo4Field;
        
        private string aditionalInfo5Field;
        
        private string aditionalInfo6Field;
        
        /// <remarks/>
        public int TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime TransactionDate {
            get {
                return this.transactionDateField;
            }
            set {
                this.transactionDateField = value;
            }
        }
        
        /// <remarks/>
        public string ProviderAuthorization {
            get {
                return this.providerAuthorizationField;
            }
            set {
                this.providerAuthorizationField = value;
            }
        }
        
        /// <remarks/>
        public string LegalInformation {
            get {
                return this.legalInformationField;
            }
            set {
                this.legalInformationField = value;
            }
        }
        
        /// <remarks/>
        public string AditionalInfo1 {
            get {
                return this.aditionalInfo1Field;
            }
            set {
                this.aditionalInfo1Field = value;
            }
        }
        
        /// <remarks/>
        public string AditionalInfo2 {
            get {
                return this.aditionalInfo2Field;
            }
            set {
                this.aditionalInfo2Field = value;
            }
        }
        
        /// <remarks/>
        public string AditionalInfo3 {
            get {
                return this.aditionalInfo3Field;
            }
            set {
                this.aditionalInfo3Field = value;
            }
        }
        
        /// <remarks/>
        public string AditionalInfo4 {
            get {
                return this.aditionalInfo4Field;
            }
            set {
                this.aditionalInfo4Field = value;
            }
        }
        
        /// <remarks/>
        public string AditionalInfo5 {
            get {
                return this.aditionalInfo5Field;
            }
            set {
                this.aditionalInfo5Field = value;
            }
        }
        
        /// <remarks/>
        public string AditionalInfo6 {
            get {
                return this.aditionalInfo6Field;
            }
            set {
                this.aditionalInfo6Field = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class GetTransactionFromPeriodResponse : ResponseBase {
        
        private TransactionsSales[] salesField;
        
        /// <remarks/>
        public TransactionsSales[] Sales {
            get {
                return this.salesField;
            }
            set {
                this.salesField = value;
            }
        }
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CheckReferenceResponse : ResponseBase {
        
    }
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CedixRResponse : ResponseBase {
        
    }
}

#pragma warning restore 1591
