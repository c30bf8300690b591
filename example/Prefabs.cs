/*
 * Builds in code the objects the game loads by resource path or instantiates over the network, and
 * registers each under its path in Register. Register makes the wheels, the selection and drivable
 * cars, the police cars, the blood effect, the map items, the player, both pedestrians, the shop
 * and the room list row. The blood object must exist before Walker runs, because every walker
 * points its Blood fields at it. Car and SelectionCar share Body for the mesh, the writing, the
 * posters and the wheel mounts. Car then adds control, network and police parts according to its
 * two flags.
 */
using System.Collections.Generic;
using Opsive.ThirdPersonController;
using Opsive.ThirdPersonController.Abilities;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The prefabs that Resources.Load and PhotonNetwork.Instantiate name, built inactive and
/// registered under their resource paths.
/// </summary>
public static class Prefabs
{
	/// <summary>
	/// These are the registration keys here and also the names Scenes.Play gives to the manager and
	/// the network spawner, so renaming one renames both uses.
	/// </summary>
	public const string PlayerName = "Player";
	public const string OnlinePedestrianName = "ArabMale";
	/// <summary>
	/// Filled by Register with Car1 to Car25; null until Register runs.
	/// </summary>
	public static string[] CarNames;
	public static RoomItemView RoomItem;
	/// <summary>
	/// Read by Scenes.Play for the offline spawner. RoomItem and Pedestrian are both null until
	/// Register runs.
	/// </summary>
	public static GameObject Pedestrian;

	/// <summary>
	/// The blood effect prefab, shared by both walkers as their Blood transform. It destroys itself
	/// after 5 seconds.
	/// </summary>
	static GameObject blood;
	/// <summary>
	/// Index i is placed by two tests in Body and Car: even i at x = -0.8 and odd i at 0.8, i &lt;
	/// 2 at z = 1.4 and the rest at -1.4. So index 0 ("FL") sits at (-0.8, 0.35, 1.4) and index 3
	/// ("RR") at (0.8, 0.35, -1.4).
	/// </summary>
	static readonly string[] sides = { "FL", "FR", "RL", "RR" };

	public static void Register()
	{
		// Each of the 25 names gets both a selection prefab and a drivable prefab below, so adding
		// a name adds both.
		CarNames = new string[25];
		for (int i = 0; i < CarNames.Length; i++) CarNames[i] = "Car" + (i + 1);
		// Wheels 1 to 18 each use the rim material of the same number and are registered as
		// "Wheels/Wheel - 1" and so on.
		for (int i = 1; i <= 18; i++)
		{
			GameObject wheel = Root("Wheel - " + i);
			wheel.Add<MeshRenderer>().sharedMaterial = Art.Material("Rim " + i);
			StandIn.RegisterPrefab("Wheels/" + wheel.name, wheel);
		}
		foreach (string name in CarNames)
		{
			StandIn.RegisterPrefab("CarSelection/" + name, SelectionCar(name));
			// Registered cars use traffic false, so they get a PhotonView and observers; police
			// false leaves out the police parts.
			StandIn.RegisterPrefab("Cars/" + name, Car(name, Art.Material(name + " Body"), false, false));
		}
		// Police1 to Police4 use police true, which adds the police collider, lights and siren.
		for (int i = 1; i <= 4; i++) StandIn.RegisterPrefab("Cars/Police" + i, Car("Police" + i, Art.Material("Police" + i + " Body"), false, true));
		// Built before either Walker call below, since Walker reads blood.transform.
		blood = Root("Blood");
		blood.Add<ParticleSystem>();
		blood.Add<DestroyAfterTime>().DestroyAfter = 5f;
		StandIn.RegisterPrefab("FX/Blood", blood);
		StandIn.RegisterPrefab("Map/PlayerMapItem", MapItem("PlayerMapItem"));
		StandIn.RegisterPrefab("Map/CarMapItem", MapItem("CarMapItem"));
		StandIn.RegisterPrefab(PlayerName, Player());
		// The offline walker is kept in Pedestrian and registered under People/Pedestrian. The
		// online one is registered under its network name only.
		Pedestrian = Walker("Pedestrian", false);
		StandIn.RegisterPrefab("People/Pedestrian", Pedestrian);
		StandIn.RegisterPrefab(OnlinePedestrianName, Walker(OnlinePedestrianName, true));
		StandIn.RegisterPrefab("UI/Panel - ShopView", Shop());
		// The room list row is a RectTransform root with three labels and a join button bound to
		// RoomItemView.OnJoinRoom.
		GameObject row = Root("RoomItemView");
		row.AddComponent<RectTransform>();
		RoomItem = row.Add<RoomItemView>();
		RoomItem.roomNameText = Label(row, "RoomNameText");
		RoomItem.noOfPlayerText = Label(row, "NoOfPlayerText");
		RoomItem.gameModeText = Label(row, "GameModeText");
		Btn(row, "OnJoinRoom", RoomItem.OnJoinRoom);
		StandIn.RegisterPrefab("UI/RoomItemView", row);
	}

	static GameObject MapItem(string name)
	{
		GameObject go = Root(name);
		go.Add<MapItem>();
		return go;
	}

	static GameObject Shop()
	{
		GameObject go = Root("ShopView");
		go.AddComponent<RectTransform>();
		ShopView shop = go.Add<ShopView>();
		// Each buy button calls its own ShopView method; the amounts appear only in the method
		// names.
		Btn(go, "OnBuyCash40000", shop.OnBuyCash40000);
		Btn(go, "OnBuyCash200000", shop.OnBuyCash200000);
		Btn(go, "OnBuyCash800000", shop.OnBuyCash800000);
		Btn(go, "OnBuyCash5000000", shop.OnBuyCash5000000);
		Btn(go, "OnRestore", shop.OnRestore);
		Btn(go, "OnBack", shop.OnBack);
		return go;
	}

	/// <summary>
	/// The body, writing, posters and wheel mounts every car shares.
	/// </summary>
	static GameObject Body(GameObject car, Material material, out Text writing, out Image[] posters, out Transform[] wheels)
	{
		GameObject body = Go("Body", car);
		body.Add<MeshRenderer>().sharedMaterial = material;
		writing = Label(car, "TextWriting");
		// Posters come back in the order front, back, left, right, and both callers copy indices 0
		// to 3 into the matching image fields.
		posters = new Image[] { Img(car, "ImageFront"), Img(car, "ImageBack"), Img(car, "ImageLeft"), Img(car, "ImageRight") };
		wheels = new Transform[4];
		// The mounts use the same positions as Car's wheel colliders, so each wheel transform
		// lines up with the collider of the same index.
		for (int i = 0; i < 4; i++) wheels[i] = Go("Wheel" + sides[i], car).At(i % 2 == 0 ? -0.8f : 0.8f, 0.35f, i < 2 ? 1.4f : -1.4f).transform;
		return body;
	}

	static GameObject SelectionCar(string name)
	{
		GameObject car = Root(name);
		SelectionCar selection = car.Add<SelectionCar>();
		Image[] posters;
		// The selection car uses the name plus " Showroom" material, while the drivable car uses "
		// Body".
		selection.goBody = Body(car, Art.Material(name + " Showroom"), out selection.textWriting, out posters, out selection.wheels);
		selection.imageFront = posters[0];
		selection.imageBack = posters[1];
		selection.imageLeft = posters[2];
		selection.imageRight = posters[3];
		GameObject colliders = Go("WheelColliders", car);
		// These colliders are split into front and rear pairs only. Unlike Car, they get no
		// position and no RCC wheel.
		selection.frontSuspension = new WheelCollider[] { Go("WheelColliderFL", colliders).Add<WheelCollider>(), Go("WheelColliderFR", colliders).Add<WheelCollider>() };
		selection.rearSuspension = new WheelCollider[] { Go("WheelColliderRL", colliders).Add<WheelCollider>(), Go("WheelColliderRR", colliders).Add<WheelCollider>() };
		return car;
	}

	/// <summary>
	/// A drivable car: RCC control with a switch to traffic control; traffic cars carry the traffic
	/// driver, network cars the Photon observers, police cars the police parts.
	/// </summary>
	public static GameObject Car(string name, Material material, bool traffic, bool police)
	{
		GameObject car = Root(name);
		// Every car starts with the Player tag and the vehicle layer, matching the RCC
		// tag-and-layer entry set on the switcher below.
		car.tag = "Player";
		car.layer = Game.VehicleLayer;
		// view stays null for traffic cars. It is used only after the traffic return further down,
		// so that return must stay before the Photon setup.
		PhotonView view = traffic ? null : car.Add<PhotonView>();
		car.Add<Rigidbody>().mass = 1200f;
		BoxCollider box = car.Add<BoxCollider>();
		box.size = new Vector3(2f, 1.5f, 4.5f);
		// The box is 2 by 1.5 by 4.5, and its centre is raised 0.75 so its bottom sits at y = 0.
		box.center = new Vector3(0f, 0.75f, 0f);
		// The traffic body: the same box, off until the car takes traffic control.
		BoxCollider trafficBox = car.Add<BoxCollider>();
		trafficBox.size = box.size;
		trafficBox.center = box.center;
		trafficBox.enabled = false;
		RCC_CarControllerV3 rcc = car.Add<RCC_CarControllerV3>();
		rcc.engineClipOn = Art.Clip("Engine On");
		rcc.engineClipIdle = Art.Clip("Engine Idle");
		rcc.reversingClip = Art.Clip("Reversing");
		rcc.brakeClip = Art.Clip("Brake");
		car.Add<RCC_CameraConfig>();
		GameCar gameCar = car.Add<GameCar>();
		Image[] posters;
		gameCar.goBody = Body(car, material, out gameCar.textWriting, out posters, out gameCar.wheels);
		gameCar.imageFront = posters[0];
		gameCar.imageBack = posters[1];
		gameCar.imageLeft = posters[2];
		gameCar.imageRight = posters[3];
		gameCar.hasInterior = true;

		GameObject colliderRoot = Go("WheelColliders", car);
		List<RCC_WheelCollider> rccWheels = new List<RCC_WheelCollider>();
		WheelCollider[] wheelColliders = new WheelCollider[4];
		// Each of the four colliders gets a WheelCollider, an RCC wheel and three particle systems
		// held by that RCC wheel.
		for (int i = 0; i < 4; i++)
		{
			GameObject wc = Go("WheelCollider" + sides[i], colliderRoot).At(i % 2 == 0 ? -0.8f : 0.8f, 0.35f, i < 2 ? 1.4f : -1.4f);
			wheelColliders[i] = wc.Add<WheelCollider>();
			RCC_WheelCollider rccWheel = wc.Add<RCC_WheelCollider>();
			for (int k = 0; k < 3; k++)
			{
				ParticleSystem particles = Go("Particles" + k, wc).Add<ParticleSystem>();
				// EmissionModule is a struct view onto its particle system, so setting enabled on
				// the copy still turns the system's emission off.
				ParticleSystem.EmissionModule emission = particles.emission;
				emission.enabled = false;
				rccWheel.allWheelParticles.Add(particles);
			}
			rccWheels.Add(rccWheel);
		}
		// Indices 0 and 1 are the front pair and 2 and 3 the rear, following the z = 1.4 and -1.4
		// split.
		gameCar.frontSuspension = new WheelCollider[] { wheelColliders[0], wheelColliders[1] };
		gameCar.rearSuspension = new WheelCollider[] { wheelColliders[2], wheelColliders[3] };

		GameObject interior = Go("Interior", car);
		// Driver points sit at negative x and the one passenger seat at positive x, mirroring each
		// other.
		gameCar.playerDriveModeConfig = new PlayerDriveModeConfig
		{
			sitPosition = Go("DriverSeat", interior).At(-0.4f, 0.5f, 0f).transform,
			steeringLeftHandPos = Go("DriverLeftHand", interior).At(-0.6f, 1f, 0.5f).transform,
			steeringRightHandPos = Go("DriverRightHand", interior).At(-0.2f, 1f, 0.5f).transform,
			leftLegPos = Go("DriverLeftLeg", interior).At(-0.5f, 0.3f, 0.9f).transform,
			rightLegPos = Go("DriverRightLeg", interior).At(-0.3f, 0.3f, 0.9f).transform
		};
		gameCar.otherSitsConfig = new PlayerHangoutModeConfig[]
		{
			new PlayerHangoutModeConfig
			{
				sitPosition = Go("PassengerSeat", interior).At(0.4f, 0.5f, 0f).transform,
				steeringLeftHandPos = Go("PassengerLeftHand", interior).At(0.2f, 0.8f, 0.3f).transform,
				steeringRightHandPos = Go("PassengerRightHand", interior).At(0.6f, 0.8f, 0.3f).transform,
				leftLegPos = Go("PassengerLeftLeg", interior).At(0.3f, 0.3f, 0.8f).transform,
				rightLegPos = Go("PassengerRightLeg", interior).At(0.5f, 0.3f, 0.8f).transform,
				cameraTarget = Go("PassengerCameraTarget", interior).At(0.4f, 1.2f, -0.2f).transform
			}
		};
		// The wheel transform is shared: the column's rotator turns it and, on network cars, the
		// PhotonCarObserver also points at it.
		GameObject steering = Go("SteeringWheel", interior).At(-0.4f, 1f, 0.5f);
		Go("SteeringColumn", interior).At(-0.4f, 0.9f, 0.6f).Add<CarSteeringRotator>().steeringWheel = steering.transform;
		SetParents setParents = car.Add<SetParents>();
		setParents.sources.Add(Go("Lights", car).transform);
		setParents.parent = gameCar.goBody.transform;

		GameObject audio = Go("All Audio Sources", car);
		List<AudioSource> sounds = new List<AudioSource>();
		// sounds keeps four sources in the order engine on, idle, reverse, brake. The list goes to
		// the switcher and, on network cars, to the sound observer. The skid source is not in it.
		foreach (string sound in new[] { "Engine Sound On AudioSource", "Engine Sound Idle AudioSource", "Reverse Sound AudioSource", "Brake Sound AudioSource" }) sounds.Add(Go(sound, audio).Add<AudioSource>());
		Go("Skid Sound AudioSource", audio).Add<AudioSource>();

		// The switcher gets two sets of parts. The RCC set holds the controller, the main box, the
		// wheel colliders, the interior, the Player tag and the Vehicle layer. The traffic set
		// holds the second box, Untagged and the TrafficCar layer. Layers here are names, while
		// the starting layer above is Game.VehicleLayer.
		CarControllSwitcher switcher = car.Add<CarControllSwitcher>();
		switcher.gameCar = gameCar;
		switcher.isTrafficCar = traffic;
		switcher.bodyMaterials.Add(gameCar.goBody.GetComponent<MeshRenderer>());
		switcher.rccCarConfig.audioSources = sounds;
		switcher.rccCarConfig.rccBehaviours.Add(rcc);
		switcher.rccCarConfig.colliders.Add(box);
		switcher.trafficCarConfig.colliders.Add(trafficBox);
		switcher.rccCarConfig.wheelColiders.Add(colliderRoot.transform);
		switcher.rccCarConfig.playerInteractionRig = interior;
		switcher.rccCarConfig.tagAndLayerConfigs.Add(new TagAndLayerConfig { targetObject = car, tag = "Player", layerName = "Vehicle" });
		switcher.trafficCarConfig.tagAndLayerConfigs.Add(new TagAndLayerConfig { targetObject = car, tag = "Untagged", layerName = "TrafficCar" });
		// Traffic cars stop here with the traffic driver, so they get no Photon parts, player info
		// or police parts.
		if (traffic)
		{
			switcher.trafficCarConfig.trafficBehaviours.Add(car.Add<TSSimpleCar>());
			return car;
		}

		PhotonCarSoundObserver soundObserver = car.Add<PhotonCarSoundObserver>();
		soundObserver.carSounds = sounds;
		PhotonNetworkPlayerInfo info = car.Add<PhotonNetworkPlayerInfo>();
		PhotonCarObserver observer = car.Add<PhotonCarObserver>();
		// The PhotonView is given only the car observer; the sound observer and player info are
		// not added to it.
		view.ObservedComponents.Add(observer);
		observer.steeringWheel = steering.transform;
		observer.isPoliceCar = police;
		observer.playerNameText = Label(car, "PlayerNameText");
		observer.thisCarController = rcc;
		observer.removableObjects.Add(Go("InteriorCamera", interior));
		// A new list copied from the four wheel mounts, in the same index order.
		observer.wheelTransform = new List<Transform>(gameCar.wheels);
		observer.gameCar = gameCar;
		observer.carWheelColliders = rccWheels;
		observer.networkPlayerInfo = info;
		// The observer and the player info point at each other.
		info.carObservar = observer;
		// The player info panel floats 2.5 units above the car and holds the health bar and the
		// wanted text.
		GameObject playerInfo = Ui("PlayerInfo", car, false).At(0f, 2.5f, 0f);
		info.playerInfo = Rect(playerInfo);
		info.playerHealthProgrees = Img(playerInfo, "PlayerHealthProgrees");
		info.wantedText = Label(playerInfo, "WantedText");
		// Police lights turn about the up axis at speed 5 and have a toggle time of 0.5. The siren
		// source loops the "Siren" clip.
		if (police)
		{
			PoliceCollider policeCollider = car.Add<PoliceCollider>();
			policeCollider.carObserver = observer;
			policeCollider.playerInfo = info;
			GameObject lights = Go("PoliceLights", car).At(0f, 1.6f, 0f);
			PoliceLightRotator rotator = lights.Add<PoliceLightRotator>();
			rotator.rotationAxis = Vector3.up;
			rotator.rotationSpeed = 5f;
			PoliceLightToggle toggle = lights.Add<PoliceLightToggle>();
			toggle.toggleTime = 0.5f;
			toggle.light = lights.Add<Light>();
			PoliceSound siren = lights.Add<PoliceSound>();
			siren.policeSound = lights.Add<AudioSource>();
			siren.policeSound.clip = Art.Clip("Siren");
			siren.policeSound.loop = true;
		}
		return car;
	}

	/// <summary>
	/// The walking character, network-instantiated by MultiplayerGameManager.
	/// </summary>
	static GameObject Player()
	{
		GameObject p = Root(PlayerName);
		// The player is on the player layer, while the car selector below searches only the
		// traffic and vehicle layers.
		p.layer = Game.PlayerLayer;
		PhotonView view = p.Add<PhotonView>();
		Rigidbody body = p.Add<Rigidbody>();
		CapsuleCollider capsule = p.Add<CapsuleCollider>();
		capsule.center = new Vector3(0f, 1f, 0f);
		Animator animator = p.Add<Animator>();
		animator.defaultState = "Idle";
		RigidbodyCharacterController controller = p.Add<RigidbodyCharacterController>();
		ControllerHandler handler = p.Add<ControllerHandler>();
		p.Add<Die>();
		p.Add<CharacterRespawner>();
		GameObject geometry = Go("PlayerRenderingGeopmetary", p);
		PlayerVisualObserver visual = p.Add<PlayerVisualObserver>();
		// Scenes.Cloths must return at least seven lists. They are read by index as presets,
		// heads, shirts, paint, shoes, police preset and rank arrows.
		List<GameObject>[] cloths = Scenes.Cloths(geometry);
		visual.presets = cloths[0];
		visual.heads = cloths[1];
		visual.shirts = cloths[2];
		visual.paint = cloths[3];
		visual.shoes = cloths[4];
		visual.policePreset = cloths[5];
		visual.policeRankArrows = cloths[6];
		PlayerDriveModeController drive = p.Add<PlayerDriveModeController>();
		drive.thisAnimator = animator;
		PlayerHangoutModeMoving moving = p.Add<PlayerHangoutModeMoving>();
		// Hangout movement starts disabled; the hangout controller reaches it through
		// hangoutMoving.
		moving.enabled = false;
		PlayerHangoutModeController hangout = p.Add<PlayerHangoutModeController>();
		hangout.thisAnimator = animator;
		hangout.hangoutMoving = moving;
		CarSelector selector = p.Add<CarSelector>();
		// One bit is set for each of the two layers. If they were layers 8 and 9, the mask would
		// be 256 | 512 = 768.
		selector.carMask = (1 << Game.TrafficLayer) | (1 << Game.VehicleLayer);
		selector.boxCastSize = new Vector3(1.5f, 3f, 3f);
		selector.nearesetCarDistance = 6f;
		PlayerProperties properties = p.Add<PlayerProperties>();
		properties.hangoutModeBehaviours.Add(hangout);
		properties.driveModebehaviours.Add(drive);
		// In walking mode the player uses the capsule collider, the character controller and the
		// handler; hangout and drive behaviours are listed separately.
		properties.walkingModeColliders.Add(capsule);
		properties.walkingModeBehavirours.Add(controller);
		properties.walkingModeBehavirours.Add(handler);
		properties.playerBody = body;
		properties.playerRenderingGeopmetary = geometry;
		PlayerNetworkObjerver observer = p.Add<PlayerNetworkObjerver>();
		observer.playerHandler = handler;
		observer.playerCarSelector = selector;
		observer.playerDriveModeController = drive;
		observer.playerProperties = properties;
		GunDirectionSyncher gun = p.Add<GunDirectionSyncher>();
		gun.gun = Go("Gun", p).At(0.3f, 1.3f, 0.4f).Add<ShootableWeapon>();
		p.Add<NetworkInputSyncher>();
		PhotonMonitor monitor = p.Add<PhotonMonitor>();
		// The PhotonView observes three components, in this order: the network observer, the gun
		// syncher and the monitor.
		view.ObservedComponents.Add(observer);
		view.ObservedComponents.Add(gun);
		view.ObservedComponents.Add(monitor);
		return p;
	}

	/// <summary>
	/// A pedestrian: the offline one walks a random path (PeopleSystem, WaypointBot), the online one
	/// is placed by the room's master (PhotonPeopleSystem, PhotonWaypointBot).
	/// </summary>
	static GameObject Walker(string name, bool online)
	{
		// Both walkers share the same body, ragdoll and scream clips. Only the people system and
		// waypoint bot types differ, and only the online people system also gets a Rigidbody on
		// the ragdoll root.
		GameObject p = Root(name);
		p.Add<AudioSource>().playOnAwake = false;
		// The trigger capsule and the CharacterController are both centred at y = 1.
		CapsuleCollider trigger = p.Add<CapsuleCollider>();
		trigger.isTrigger = true;
		trigger.center = new Vector3(0f, 1f, 0f);
		p.Add<CharacterController>().center = new Vector3(0f, 1f, 0f);
		Animator animator = p.Add<Animator>();
		animator.defaultState = "Walk";
		GameObject hips = Go("Hips", p).At(0f, 1f, 0f);
		GameObject head = Go("Head", hips).At(0f, 0.7f, 0f);
		GameObject ragdoll = Go("RagdollObject", p, false);
		GameObject ragdollRoot = Go("RagdollRoot", ragdoll).At(0f, 1f, 0f);
		GameObject ragdollHead = Go("RagdollHead", ragdollRoot).At(0f, 0.7f, 0f);
		ragdollRoot.Add<SphereCollider>().isTrigger = true;
		ragdollRoot.Add<PedBloodSplat>().Blood = blood.transform;
		// Each animated bone is paired with a ragdoll bone at the same local offsets: hips 1 above
		// the root, head 0.7 above the hips.
		RagdollSetup[] setup = { new RagdollSetup { originalBone = hips.transform, ragdollBone = ragdollRoot.transform }, new RagdollSetup { originalBone = head.transform, ragdollBone = ragdollHead.transform } };
		AudioClip[] sounds = { Art.Clip("Scream 1"), Art.Clip("Scream 2") };
		if (online)
		{
			PhotonPeopleSystem people = p.Add<PhotonPeopleSystem>();
			people.sounds = sounds;
			people.Blood = blood.transform;
			people.ragdollObject = ragdoll;
			people.playerRigidbody = ragdollRoot.Add<Rigidbody>();
			people.ragdollRoot = ragdollRoot.transform;
			people.ragdollSetup = setup;
			people.anim = animator;
			PhotonWaypointBot bot = p.Add<PhotonWaypointBot>();
			bot.animator = animator;
			bot.moveSpeed = 3f;
		}
		else
		{
			PeopleSystem people = p.Add<PeopleSystem>();
			people.sounds = sounds;
			people.Blood = blood.transform;
			people.ragdollObject = ragdoll;
			people.ragdollRoot = ragdollRoot.transform;
			people.ragdollSetup = setup;
			people.anim = animator;
			WaypointBot bot = p.Add<WaypointBot>();
			bot.animator = animator;
			// Both bots use the same animator and a move speed of 3.
			bot.moveSpeed = 3f;
		}
		return p;
	}
}
