/// <summary>
/// How the car is steered: the on-screen buttons or tilting the device (Data's settings).
/// </summary>
public enum ControlType {
	Button,
	Tilt,
}
