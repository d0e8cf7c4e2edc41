/// <summary>
/// How SetupScale rescales a texture when the screen's aspect ratio differs from the editor's.
/// </summary>
public enum ScaleModeExtended {
	NAN,
	ScaleToFit,
	ScaleToFill
}
