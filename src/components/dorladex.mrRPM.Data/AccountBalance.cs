/*
 * Pairs a provider name with a decimal balance; both are set at construction and cannot change
 * afterwards because the setters are private.
 */
namespace dorladex.mrRPM.Data
{
    public class AccountBalance
    {
        public AccountBalance(string providerName, decimal balance)
        {
            ProviderName = providerName;
            Balance = balance;
        }

        public string ProviderName { get; private set; }

        public decimal Balance { get; private set; }
    }
}
