/// <summary>
/// How JoystickCircle turns the finger's distance from the centre into outputForce.
/// </summary>
public enum OutputForceType {
	Linear,
	Cubic,
	Exponential
}
