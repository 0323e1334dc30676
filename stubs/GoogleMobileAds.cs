// Stands in for the mobile ads SDK's API namespace: a plain stand-in; the game only imports it.
namespace GoogleMobileAds.Api {
	internal static class Marker { }
}
