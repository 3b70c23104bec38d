// Stand-in for the Android Native plug-in's GADInAppResolution: how an ad's in-app purchase ended.
// The game only ever records a success.
public enum GADInAppResolution
{
	RESOLUTION_SUCCESS
}
