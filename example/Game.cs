using System.Collections.Generic;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: registers layers, scenes and prefabs as a Unity build holds them, then loads scene 0.
/// </summary>
public static class Game
{
	/// <summary>
	/// Layers the car configurations and the car selector use.
	/// </summary>
	public const int TrafficLayer = 8, VehicleLayer = 9, PlayerLayer = 10;

	public static void Setup()
	{
		Register();
		SceneManager.LoadScene(0);
		StandIn.Run(1f);
	}

	public static void Register()
	{
		StandIn.SetLayerName(0, "Default");
		StandIn.SetLayerName(TrafficLayer, "TrafficCar");
		StandIn.SetLayerName(VehicleLayer, "Vehicle");
		StandIn.SetLayerName(PlayerLayer, "Player");
		Art.Create();
		Prefabs.Register();
		StandIn.RegisterScene(0, "Boot", Scenes.Boot);
		StandIn.RegisterScene(1, "UI", Scenes.Menu);
		StandIn.RegisterScene(2, "GamePlay", () => Scenes.Play(2));
		StandIn.RegisterScene(4, "ChaseRoom", () => Scenes.Play(4));
		StandIn.RegisterScene(5, "DriftRoom", () => Scenes.Play(5));
		new ExampleEventHandler();
	}
}

/// <summary>
/// Blank art: sprites, clips and materials are plain named objects; the palette is a generated
/// colour gradient.
/// </summary>
public static class Art
{
	public static Sprite[] Posters;
	public static Sprite[] LevelSprites;
	public static Texture2D Palette;
	public static PoliceLevels PoliceRanks;

	public static void Create()
	{
		Posters = Sprites("Poster ", 6);
		LevelSprites = Sprites("Level ", 4);
		Palette = MakePalette();
		PoliceRanks = ScriptableObject.CreateInstance<PoliceLevels>();
		PoliceRanks.name = "PoliceRanks";
		PoliceRanks.policeRanks = new List<PoliceRank>();
		int[] catches = { 0, 1, 3, 6 };
		for (int i = 0; i < 4; i++)
		{
			PoliceRanks.policeRanks.Add(new PoliceRank { PoliceRankType = (PoliceRankType)i, UnlockAtCatchCount = catches[i], ResoursePrefabName = "Cars/Police" + (i + 1) });
		}
		RCC_GroundMaterials ground = ScriptableObject.CreateInstance<RCC_GroundMaterials>();
		string[] grounds = { "Asphalt", "Grass", "Sand" };
		ground.frictions = new RCC_GroundMaterials.GroundMaterialFrictions[grounds.Length];
		for (int i = 0; i < grounds.Length; i++)
		{
			GameObject particles = Build.Root(grounds[i] + " Particles");
			particles.AddComponent<ParticleSystem>();
			StandIn.RegisterPrefab("RCC/" + particles.name, particles);
			ground.frictions[i] = new RCC_GroundMaterials.GroundMaterialFrictions { groundParticles = particles, groundSound = Clip(grounds[i] + " Skid") };
		}
		RCC_GroundMaterials.Instance = ground;
	}

	public static Sprite Sprite(string name)
	{
		return new Sprite { name = name };
	}

	public static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	public static Material Material(string name)
	{
		return new Material { name = name };
	}

	static Sprite[] Sprites(string prefix, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = Sprite(prefix + i);
		return sprites;
	}

	/// <summary>
	/// 512×512: hue left to right; from black at the bottom to full colour in the middle to white at
	/// the top.
	/// </summary>
	static Texture2D MakePalette()
	{
		Texture2D tex = new Texture2D(512, 512) { name = "Palette" };
		for (int x = 0; x < 512; x++)
		{
			Color hue = Hue(x / 512f);
			for (int y = 0; y < 512; y++)
			{
				float v = y / 255.5f;
				tex.SetPixel(x, y, v <= 1f ? Color.Lerp(Color.black, hue, v) : Color.Lerp(hue, Color.white, v - 1f));
			}
		}
		tex.Apply();
		return tex;
	}

	static Color Hue(float h)
	{
		float r = Mathf.Clamp01(Mathf.Abs(h * 6f - 3f) - 1f);
		float g = Mathf.Clamp01(2f - Mathf.Abs(h * 6f - 2f));
		float b = Mathf.Clamp01(2f - Mathf.Abs(h * 6f - 4f));
		return new Color(r, g, b);
	}
}
