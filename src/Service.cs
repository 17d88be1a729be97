/*
 * Creates a SaleService when constructed and keeps no reference to it.
 */
using dorladex.mrRPM.RPMWebService;

namespace dorladex.mrRPM
{
    public class Service
    {
        public Service()
        {
            new SaleService();
        }
    }
}
