// Stand-in for the Android Native plug-in's GADInAppResolution: how an ad's in-app purchase ended,
// with AdMob's InAppPurchase resolution numbers.
public enum GADInAppResolution
{
	RESOLUTION_FAILURE = 0,
	RESOLUTION_SUCCESS = 1,
	RESOLUTION_CANCELED = 2,
	RESOLUTION_INVALID_PRODUCT = 3
}
