/// <summary>
/// Contract for driving input: acceleration, deceleration, a braking flag and steering.
/// </summary>
public interface IInput{
	float GetAccelarating();
	float GetDeAccelarating();
	bool IsBreaking();
	float GetSteeringInput();

}
