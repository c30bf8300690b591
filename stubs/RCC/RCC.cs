// Stand-in for Realistic Car Controller (asset-store package, not available here): a plain
// stand-in whose running, controllable car moves with its inputs, and whose camera follows the
// player's car.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Simple kinematics: gas speeds the car up, brake slows it and then reverses, steering turns it while it moves.
/// </summary>
public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool engineRunning;
	public bool canControl;
	public float gasInput;
	public float brakeInput;
	public float steerInput;
	public AudioClip engineClipOn;
	public AudioClip engineClipIdle;
	public AudioClip reversingClip;
	public AudioClip brakeClip;
	public float maxSpeed = 50f;
	public float maxReverseSpeed = 10f;
	public float acceleration = 10f;
	public float brakeDeceleration = 25f;
	public float drag = 2f;
	public float turnSpeed = 60f;
	/// <summary>Metres a second along the car's forward; negative when reversing.</summary>
	public float speed;

	public void ForceStartEngine() { engineRunning = true; }

	void FixedUpdate()
	{
		if (!engineRunning || !canControl) return;
		float dt = Time.deltaTime;
		if (brakeInput > 0f)
			speed = speed > 0f ? Mathf.MoveTowards(speed, 0f, brakeDeceleration * brakeInput * dt) : Mathf.MoveTowards(speed, -maxReverseSpeed, acceleration * brakeInput * dt);
		else if (gasInput > 0f)
			speed = Mathf.MoveTowards(speed, maxSpeed, acceleration * gasInput * dt);
		else
			speed = Mathf.MoveTowards(speed, 0f, drag * dt);
		if (speed != 0f) transform.Rotate(new Vector3(0f, steerInput * turnSpeed * (speed > 0f ? 1f : -1f) * dt, 0f));
		Vector3 velocity = transform.forward * speed;
		Rigidbody body = GetComponent<Rigidbody>();
		if (body != null) body.velocity = velocity;
		transform.position = transform.position + velocity * dt;
	}
}

public class RCC_Camera : MonoBehaviour
{
	public static RCC_Camera Instance;
	public Camera cam;
	public float distance = 6f;
	public float height = 2f;
	Transform playerCar;

	void Awake() { Instance = this; }

	public void SetPlayerCar(GameObject player) { playerCar = player.transform; }

	void LateUpdate()
	{
		if (playerCar == null) return;
		transform.position = playerCar.position - playerCar.forward * distance + Vector3.up * height;
		transform.LookAt(playerCar.position);
	}
}

public class RCC_CameraConfig : MonoBehaviour
{
}

public class RCC_WheelCollider : MonoBehaviour
{
	public List<ParticleSystem> allWheelParticles = new List<ParticleSystem>();
}

public class RCC_GroundMaterials : ScriptableObject
{
	public static RCC_GroundMaterials Instance;

	[Serializable]
	public class GroundMaterialFrictions
	{
		public GameObject groundParticles;
		public AudioClip groundSound;
	}

	public GroundMaterialFrictions[] frictions;
}

public static class RCC_CreateAudioSource
{
	/// <summary>
	/// Adds a child named audioName under go's "All Audio Sources" child, with an AudioSource set from the arguments.
	/// </summary>
	public static AudioSource NewAudioSource(GameObject go, string audioName, float minDistance, float maxDistance, float volume, AudioClip audioClip, bool loop, bool playNow, bool destroyAfterFinished)
	{
		Transform holder = go.transform.Find("All Audio Sources");
		if (holder == null)
		{
			holder = new GameObject("All Audio Sources").transform;
			holder.SetParent(go.transform, false);
		}
		GameObject child = new GameObject(audioName);
		child.transform.SetParent(holder, false);
		AudioSource source = child.AddComponent<AudioSource>();
		source.minDistance = minDistance;
		source.maxDistance = maxDistance;
		source.volume = volume;
		source.clip = audioClip;
		source.loop = loop;
		if (playNow) source.Play();
		return source;
	}
}
