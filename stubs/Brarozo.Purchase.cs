// Stands in for the billing plugin's purchase type that IPurchaseListnerer names: a plain
// stand-in; nothing calls it.
namespace Brarozo.InAppPurchase {
	public class Purchase { }
}
