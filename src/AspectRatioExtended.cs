/// <summary>
/// Screen aspect ratios that SetupScale knows: iPhone is 3:2, iPad 4:3, NAN none of them.
/// </summary>
public enum AspectRatioExtended {
	NAN,
	iPhone,
	iPad
}
