/*
 * Sets the product sync id to 1, the key that FindLastSync reads back.
 */
namespace dorladex.mrRPM.Persistence
{
    public static class SyncFactory
    {
        public const int ProductSyncId = 1;

        public static SyncInfo CreateProductSync()
        {
            return new SyncInfo(ProductSyncId);
        }
    }
}
