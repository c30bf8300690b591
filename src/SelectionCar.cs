/*
 * Shows a customizable car on the selection screen. SetCarInfo takes a CarInfo and applies its
 * body color, writing, wheels, posters and suspension; the individual setters also write their
 * values back into the held info. Wheel prefabs and poster sprites are looked up by index through
 * CarSelectionView.Instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectionCar : MonoBehaviour {

    public CarInfo info;
    public GameObject goBody;
    public Text textWriting;
    public Transform[] wheels;
    public Image imageFront;
    public Image imageBack;
    public Image imageLeft;
    public Image imageRight;


    public WheelCollider[] frontSuspension;
    public WheelCollider[] rearSuspension;
    public CarMaterials carMaterials;

    public int[] turboUpgrade = new int[] { 1000,2000, 3000 };
    Material matBody;
    public ToyotoInvertColor toyotoInvertColor;
    void Start () {
        imageFront.preserveAspect = true;
        imageBack.preserveAspect = true;
        imageLeft.preserveAspect = true;
        imageRight.preserveAspect = true;

    }

    public void SetSuspensions(CarInfo carInfo, bool init = false)
    {
        foreach (WheelCollider t in frontSuspension)
        {

            if (!init)
            {
                // Maps a 0–1 setting onto a travel of 0.05 to 0.45; for example, 0.5 gives 0.25.
                // Mathf.Lerp clamps values outside 0–1.
                t.suspensionDistance = Mathf.Lerp(0.05f, 0.45f, carInfo.frontSuspension);
            }
            else {
                // With init = true, each wheel starts fully extended and settles to its setting
                // through a coroutine instead of jumping to it.
                StartCoroutine(
                        AnimateSuspension(t, 0.45f, 
                        Mathf.Lerp(0.05f, 0.45f, carInfo.frontSuspension)
                        ));
            }
        }

       

        foreach (WheelCollider t in rearSuspension)
        {
            if (!init)
            {
                t.suspensionDistance = Mathf.Lerp(0.05f, 0.45f,carInfo.rearSuspension);
            }
            else {
                StartCoroutine(
                        AnimateSuspension(t, 0.45f,
                        Mathf.Lerp(0.05f, 0.45f, carInfo.rearSuspension)
                        ));
            }
        }
    }

    IEnumerator AnimateSuspension(WheelCollider target,float from,float to) {

        // Starts fully extended, holds for one second, then eases to the target over about 0.35
        // seconds.
        target.suspensionDistance = 0.45f;
        yield return new WaitForSeconds(1.0f);
        float i = 0.0f;
        float rate = 1 / 0.35f;
        while (i < 1.0f)
        {
            i += rate * Time.deltaTime;
            target.suspensionDistance = Mathf.Lerp(from,to,i);
            yield return 0;
        }
    }

   
    public void SetCarInfo (CarInfo carInfo)
    {
        info = carInfo;
        // Renderer.material returns this renderer's own material instance. It is fetched here, so
        // SetColor relies on SetCarInfo having run first.
        matBody = goBody.GetComponent<MeshRenderer>().material;
        SetColor(CustomColor.CCtoC(info.color));
        SetText(info.text);
        SetTextColor(CustomColor.CCtoC(info.textColor));
        SetWheel(info.wheelIndex);
        SetPoster(info);
        SetSuspensions(carInfo,true);
    }

    public void SetColor(Color c)
    {
        // Stores the color in the info before tinting the body and the optional extra material and
        // invert-color components.
        info.color = CustomColor.CtoCC(c);
        matBody.color = c;
        if (carMaterials != null)
        {
            carMaterials.SetCarMaterials(c);
        }
        if (toyotoInvertColor != null)
        {
            toyotoInvertColor.SetInvertColor(c);
        }

    }

    public void SetText(string text)
    {
        info.text = text;
        textWriting.text = text;
    }

    public void SetTextColor(Color c)
    {
        info.textColor = CustomColor.CtoCC(c);
        textWriting.color =c;
    }

    public void SetWheel(int wheelIndex)
    {
        WheelData data = CarSelectionView.Instance.wheelsView.wheelData[wheelIndex];
        // Records the chosen wheel's resource name in DataManager.
        DataManager.Instance.SelectedWheelResourceName = data.resourceName;
        for (int i = 0; i < wheels.Length; i++)
        {
            if (wheels[i].childCount > 0)
            {
                // Removes only the first child, and Destroy takes effect at the end of the frame.
                Destroy(wheels[i].GetChild(0).gameObject);
            }

            // Loads the prefab from a Resources path built from the wheel's resource name, then
            // parents it at the mount's origin at 90 percent scale.
            GameObject go = Instantiate(Resources.Load<GameObject>("Wheels/" + data.resourceName));
            go.transform.parent = wheels[i];
            go.transform.localScale = Vector3.one * 0.9f;
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
        }
    }

    public void SetPoster(CarInfo info)
    {
        // Each side's index selects a sprite from the poster view's list.
        imageFront.sprite = CarSelectionView.Instance.posterView.posters[info.frontIndex];
        imageBack.sprite = CarSelectionView.Instance.posterView.posters[info.backIndex];
        imageLeft.sprite = CarSelectionView.Instance.posterView.posters[info.leftIndex];
        imageRight.sprite = CarSelectionView.Instance.posterView.posters[info.rightIndex];
    }
}
