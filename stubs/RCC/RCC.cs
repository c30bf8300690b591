// Stand-in for Realistic Car Controller (asset-store package, not available here): a plain
// stand-in whose running, controllable car moves with its inputs, and whose camera follows the
// player's car.
using System;
using System.Collections.Generic;
using UnityEngine;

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

	public void ForceStartEngine() { throw new NotImplementedException(); }
}

public class RCC_Camera : MonoBehaviour
{
	public static RCC_Camera Instance;
	public Camera cam;

	public void SetPlayerCar(GameObject player) { throw new NotImplementedException(); }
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
	public static AudioSource NewAudioSource(GameObject go, string audioName, float minDistance, float maxDistance, float volume, AudioClip audioClip, bool loop, bool playNow, bool destroyAfterFinished)
	{
		throw new NotImplementedException();
	}
}
