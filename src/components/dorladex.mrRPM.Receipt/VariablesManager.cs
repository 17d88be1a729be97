/*
 * Builds the placeholder dictionary that fills a receipt template. Request variables are added
 * first, then response, then product. ProcessVariableValue keeps the first value for a name, so
 * earlier sources win on duplicates. A null Request or Response contributes nothing, but Product
 * is read without a check. Amounts are formatted as currency in the current culture.
 */
using System.Collections.Generic;
using System.Globalization;
using dorladex.mrRPM.Data;

namespace dorladex.mrRPM.Receipt
{
    public class VariablesManager
    {
        private Dictionary<string, string> VariableValues { get; set; }

        public ResponseInfo Response { get; internal set; }

        public RequestInfo Request { get; internal set; }

        public Product Product { get; internal set; } 

        internal Dictionary<string, string> GetVariableValues()
        {
            // A new dictionary each call, so values from earlier objects never mix in.
            VariableValues = new Dictionary<string, string>();

            ProcessRequestVariables();

            ProcessResponseVariables();

            ProcessProductVariables();

            return VariableValues;
        }

        private void ProcessResponseVariables()
        {
            if (Response == null)
            {
                return;
            }

            ProcessVariableValue("DATE_TIME", Response.TransactionDate.ToString());
            ProcessVariableValue("TRANSACTION_ID", Response.TransactionId.ToString());
            ProcessVariableValue("PROVIDER_AUTHORIZATION", Response.ProviderAuthorization);
            ProcessVariableValue("LEGAL_INFO", Response.LegalInformation);
        }

        private void ProcessRequestVariables()
        {
            if (Request == null)
            {
                return;
            }

            ProcessVariableValue("REFERENCE1_VALUE", Request.Reference1);
            ProcessVariableValue("REFERENCE2_VALUE", Request.Reference2);
            ProcessVariableValue("REFERENCE3_VALUE", Request.Reference3);
            ProcessVariableValue("AMOUNT", ToCurrency(Request.Amount));
        }

        private void ProcessProductVariables()
        {
            ProcessVariableValue("PRODUCT_NAME", Product.ProductName);
            // TOTAL adds the extra charge to the request amount and treats a missing request as 0;
            // 5.00 + 100.00 gives $105.00 under en-US.
            ProcessVariableValue("TOTAL", ToCurrency(Product.ExtraChargeEndClient + (Request?.Amount ?? 0)));
            ProcessVariableValue("REFERENCE1_TITLE", Product.Reference1);
            ProcessVariableValue("REFERENCE2_TITLE", Product.Reference2);
            ProcessVariableValue("REFERENCE3_TITLE", Product.Reference3);

            ProcessVariableValue("EXTRA_CHARGE_END_CLIENT", ToCurrency(Product.ExtraChargeEndClient));
            // The tax covers only the extra charge, at 16%; 5.00 gives 0.80.
            ProcessVariableValue("EXTRA_CHARGE_END_CLIENT_IVA", ToCurrency(GetIVA(Product.ExtraChargeEndClient)));
        }

        private void ProcessVariableValue(string variableName, string variableValue)
        {
            // A null value is still stored. During substitution it adds no text, so a row whose
            // condition is just that placeholder is hidden.
            if (VariableValues.ContainsKey(variableName))
            {
                return;
            }

            VariableValues.Add(variableName,
                variableValue);
        }

        private double GetIVA(double amount, double tax = 0.16)
        {
            return (amount*tax);
        }

        public static string ToCurrency(double value)
        {
            // "C" uses the current culture's symbol, separators and decimals; 1234.5 gives
            // $1,234.50 under en-US.
            return value.ToString("C", CultureInfo.CurrentCulture);
        }
    }
}
