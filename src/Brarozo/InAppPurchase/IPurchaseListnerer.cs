/*
 * Callbacks for each outcome of a purchase: bought, restored, cancelled, failed or not verified.
 * Each reports the purchase, its quantity and a timestamp, and restores also report the original
 * transaction ID.
 */
namespace Brarozo.InAppPurchase
{
    public interface IPurchaseListnerer
    {
        void PurchaseBought(string transactionID, Purchase purchase, int productQuantity, double timestamp);

        void PurchaseRestored(string transactionID, string originalTransactionID, Purchase purchase, int productQuantity, double timestamp);

        void PurchaseCancelled(Purchase purchase, int productQuantity, double timestamp);

        void PurchaseFailed(int errorCode, string errorDescription, Purchase purchase, int productQuantity, double timestamp);

        void PurchaseNotVerified(Purchase purchase, int productQuantity, double timestamp);
    }
}
