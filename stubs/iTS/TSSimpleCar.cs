// Stand-in for iTS (the asset-store traffic system, not available here): a plain stand-in for a
// traffic car that drives ahead while it may and stops when braked.
using UnityEngine;

public class TSSimpleCar : MonoBehaviour
{
	public bool canUpdatePhysics = true;
	/// <summary>The speed it drives at, in metres a second.</summary>
	public float maxSpeed = 8f;
	public float speed;

	public void BreakCar()
	{
		speed = 0f;
		Rigidbody body = GetComponent<Rigidbody>();
		if (body != null) body.velocity = Vector3.zero;
	}

	void FixedUpdate()
	{
		if (!canUpdatePhysics) return;
		speed = maxSpeed;
		Vector3 velocity = transform.forward * speed;
		Rigidbody body = GetComponent<Rigidbody>();
		if (body != null) body.velocity = velocity;
		transform.position = transform.position + velocity * Time.deltaTime;
	}
}
