// Stand-in for the Android Native plug-in's GADBannerSize: the banner sizes. The game asks for
// a smart banner, which fits the screen's width.
public enum GADBannerSize
{
	SMART_BANNER
}
