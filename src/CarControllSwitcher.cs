/*
 * Switches a car between two sets of components, one for traffic driving and one for RCC-driven
 * control, by enabling one set and disabling the other, then announces the switch through a static
 * event. Each set lists audio sources, behaviours, colliders and objects, plus tag and layer
 * assignments that are applied only when that set turns on. Cars flagged as traffic switch
 * themselves in Awake and get random wheel models, and each time such a car is enabled it gets a
 * random body color from GameManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarControllSwitcher : MonoBehaviour
{
    public List<Renderer> bodyMaterials;
    public TrafficCarConfig trafficCarConfig;
    public RccCarConfig rccCarConfig;
    public bool isTrafficCar;
    public bool isDefaultCar = false;

    public GameCar gameCar;

    public delegate void OnCarControllSwitch(bool toTraffic);

    /// <summary>
    /// Static, so every car shares one subscriber list: any car's switch notifies all listeners,
    /// and the bool is the only data passed.
    /// </summary>
    public static event OnCarControllSwitch onCarControllSwitch;

    public static void RaiseOnCarControllSwitch(bool toTraffic)
    {
        if (onCarControllSwitch != null)
        {
            onCarControllSwitch(toTraffic);
        }
    }

    private void Awake()
    {
        // Only cars flagged as traffic in the inspector are set up here; other cars keep the
        // components the scene enables until SwitchController is called.
        if (isTrafficCar)
        {
            SwitchController(isTrafficCar);
            SetWheels(gameCar);
        }
    }

    public void SetWheels(GameCar gameCar)
    {
        // The int overload of Random.Range excludes the upper bound, so wheelNumber is 1 to 18 and
        // one model is used for all wheels of the car.
        int wheelNumber = UnityEngine.Random.Range(1, 19);
        for (int i = 0; i < gameCar.wheels.Length; i++)
        {
            // Each wheel is a new instance loaded from Resources by number, parented under the
            // wheel anchor, scaled to 0.85 and given a zero local pose so it sits exactly on that
            // anchor.
            GameObject wheel = Instantiate(Resources.Load<GameObject>("Wheels/Wheel - " + wheelNumber.ToString()));
            wheel.transform.parent = gameCar.wheels[i];
            wheel.transform.localScale = Vector3.one * 0.85f;
            wheel.transform.localPosition = Vector3.zero;
            wheel.transform.localRotation = Quaternion.identity;
        }
    }

    void Start()
    {
        if (isTrafficCar)
        {

        }

    }

    private void OnEnable()
    {
        if (isTrafficCar)
            SetRandomColor();
    }

    public void SetRandomColor()
    {
        // Random.Range with ints excludes the upper bound, so any index of the list can be picked;
        // the list must hold at least one color.
        Color color = GameManager.Instance.trafficCarColors[Random.Range(0, GameManager.Instance.trafficCarColors.Count)];

        // Renderer.material gives each renderer its own material instance, so recoloring one car
        // does not change other cars that share the material asset.
        foreach (var item in bodyMaterials) item.material.color = color;
    }

    public void SwitchController(bool toTraffic)
    {
        isTrafficCar = toTraffic;

        // Both branches leave isTrafficCar equal to toTraffic, because ActiveTraficConfig also
        // writes the flag.
        if (toTraffic)
        {
            ActiveRCCConfig(false);
            ActiveTraficConfig(true);
        }
        else
        {
            ActiveTraficConfig(false);
            ActiveRCCConfig(true);
        }

        RaiseOnCarControllSwitch(toTraffic);
    }

    public void ActiveRCCConfig(bool active)
    {
        foreach (var item in rccCarConfig.audioSources) item.enabled = active;

        foreach (var item in rccCarConfig.rccBehaviours) item.enabled = active;

        foreach (var item in rccCarConfig.objectsToDisable) item.SetActive(active);

        foreach (var item in rccCarConfig.colliders) item.enabled = active;

        // Only the children of each wheel collider holder are toggled; the holder transforms
        // themselves stay active.
        foreach (var item in rccCarConfig.wheelColiders)
            for (int i = 0; i < item.childCount; i++) item.GetChild(i).gameObject.SetActive(active);

        // Tags and layers are written only when a set is activated; deactivating leaves them as
        // they are until the other set's activation overwrites them.
        if (active)
        {
            foreach (var item in rccCarConfig.tagAndLayerConfigs)
            {
                item.targetObject.tag = item.tag;
                SetLayerRecursively(item.targetObject, LayerMask.NameToLayer(item.layerName));
            }
        }
    }

    public void ActiveTraficConfig(bool active)
    {
        isTrafficCar = active;

        foreach (var item in trafficCarConfig.audioSources) item.enabled = active;

        foreach (var item in trafficCarConfig.trafficBehaviours) item.enabled = active;

        foreach (var item in trafficCarConfig.objectsToDisable) item.SetActive(active);

        foreach (var item in trafficCarConfig.colliders) item.enabled = active;

        if (active)
        {
            foreach (var item in trafficCarConfig.tagAndLayerConfigs)
            {
                item.targetObject.tag = item.tag;
                SetLayerRecursively(item.targetObject, LayerMask.NameToLayer(item.layerName));
            }
        }
    }

    private void SetLayerRecursively(GameObject obj, int newLayer)
    {
        if (null == obj)
        {
            return;
        }

        // Recursion goes depth-first through the whole hierarchy, so every descendant gets the
        // same layer.
        obj.layer = newLayer;

        foreach (Transform child in obj.transform)
        {
            if (null == child)
            {
                continue;
            }
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }
}

[System.Serializable]
public class TrafficCarConfig
{
    public List<AudioSource> audioSources;
    public List<MonoBehaviour> trafficBehaviours;
    public List<Collider> colliders;
    public List<GameObject> objectsToDisable;
    public List<TagAndLayerConfig> tagAndLayerConfigs;
}

[System.Serializable]
public class RccCarConfig
{
    public List<AudioSource> audioSources;
    public List<MonoBehaviour> rccBehaviours;
    public List<Collider> colliders;
    public List<GameObject> objectsToDisable;
    public List<TagAndLayerConfig> tagAndLayerConfigs;
    public GameObject playerInteractionRig;
    public List<Transform> wheelColiders;
}

[System.Serializable]
public class TagAndLayerConfig
{
    public GameObject targetObject;
    public string tag;
    public string layerName;
}
