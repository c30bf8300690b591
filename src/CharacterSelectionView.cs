/*
 * Runs the clothing customization screen. On enable it copies the player's cloth config from
 * DataManager, fades this panel in and the car selection panel out, and eases the camera to a
 * fixed showcase pose. Tabs choose a category number (0 presets, 1 heads, 2 shirts, 3 paint, 4
 * shoes, 5 police preset), which four switch methods map to item lists, counts and config IDs. The
 * arrow buttons step a wrapping index through the chosen list and store it in the config. OnDone
 * reverses the fades and the camera move; the panel then deactivates itself, which triggers
 * OnDisable to write the config back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterSelectionView : MonoBehaviour
{
    /// <summary>
    /// Tab highlight objects, indexed by category number. OnClothingType indexes this list
    /// directly, so it needs an entry for every category it is called with.
    /// </summary>
    public List<GameObject> selectedItems;
    /// <summary>
    /// Category number of the active tab, using the same numbering as the switch methods below.
    /// </summary>
    public int currentSelectedCloth;
    /// <summary>
    /// Position of the shown item within the active category's list.
    /// </summary>
    public int currentItemIndex;
    /// <summary>
    /// Working copy loaded in OnEnable and stored back into DataManager in OnDisable.
    /// </summary>
    public PlayerClothConfig config;


    public CanvasGroup panelCanvasGroup;
    public AnimationCurve fadeCurve;
    public CanvasGroup panelCarSelectionCanvasGroup;
    public ShowcaseCamera showcaseCamera;

    //camera
    public Vector3 lastCameraStatePos;
    /// <summary>
    /// Camera pose saved by CameraAnimate before moving in. OnDone uses it as the return target.
    /// </summary>
    public Vector3 lastCameraStateAngel;
    public Transform targetCamera;
    public AnimationCurve cameraCurve;


    public PaintView paintView;
    public WritingView writingView;


    public GameObject normalPlayerOptions;
    public GameObject policePlayerOptions;

    public TogglePoliceAndPlayerView policeToggleView;

    /// <summary>
    /// Sets the duration of both the panel fades and the camera moves.
    /// </summary>
    [Range(0,10)]
    public float alphaFadeTime = 0.5f;

    /// <summary>
    /// Fixed world pose the camera eases to while this panel is open.
    /// </summary>
    public Vector3 cameraWordPos = new Vector3(- 1.7f,0.9f,2.52f);
    public Vector3 cameraWordAngel = new Vector3(0, 180,0);
    private void OnEnable()
    {

        config = DataManager.Instance.PlayerClothConf;

        // Exactly one of the two option groups is shown, chosen by the config's police flag.
        normalPlayerOptions.SetActive(!config.IsPolicePlayer);
        policePlayerOptions.SetActive(config.IsPolicePlayer);


       StartCoroutine(FadeThisPanelAlpha(0, 1,false));
       StartCoroutine(FadeOutCarSelectionAlpha(1, 0));
        CameraAnimate();

        // The paint and writing views stay disabled while this panel is open; OnDisable re-enables
        // them.
        paintView.enabled = false;
        writingView.enabled = false;

        // Opens on the heads tab for a normal player and on the police preset tab for a police
        // player.
        if (config.IsPolicePlayer == false)
        {
            OnClothingType(1);
        }
        else
        {
            OnClothingType(5);
        }
        
    }

    private void OnDisable()
    {

        DataManager.Instance.PlayerClothConf = config;

        paintView.enabled = true;
        writingView.enabled = true;
        // Lets the toggle view reload the config that the line above just stored.
        policeToggleView.OnClothingDone();

    }
    private void Start()
    {
    
    }



    public void OnDone() {
        // Passing reverse = true makes the fade deactivate this object when it finishes, which
        // runs OnDisable.
        StartCoroutine(FadeThisPanelAlpha(1, 0, true));
        StartCoroutine(FadeOutCarSelectionAlpha(0, 1));
        // The camera returns to the pose saved on enable. Passing true re-enables the showcase
        // camera only after the move ends.
        StartCoroutine(MoveCameraToTarget(targetCamera.position,lastCameraStatePos, targetCamera.eulerAngles, lastCameraStateAngel, true));
       
    }



    public List<GameObject> GetCloths(int clothType)
    {


       

        // Maps a category number to its item list; any unknown number yields a new empty list.
        switch (clothType) {

            case 0:
               
                    return PlayerSelectionController.Instance.presets;
           
            case 1:
                return PlayerSelectionController.Instance.heads;
              
            case 2:
                return PlayerSelectionController.Instance.shirts;
            
            case 3:
                return PlayerSelectionController.Instance.paint;
             
            case 4:
                return PlayerSelectionController.Instance.shoes;
            case 5:
                return PlayerSelectionController.Instance.policePreset;


            default:
                return new List<GameObject>();

        }




    }


    public int GetClothTypeLength(int clothType) {

        // Must stay in step with GetCloths, since the arrow wrap-around uses this count to index
        // that list.
        switch (clothType) {

            case 0:

                return PlayerSelectionController.Instance.presets.Count;
               

            case 1:
                return PlayerSelectionController.Instance.heads.Count;

            case 2:
                return PlayerSelectionController.Instance.shirts.Count;

            case 3:
                return PlayerSelectionController.Instance.paint.Count;

            case 4:
                return PlayerSelectionController.Instance.shoes.Count;

            case 5:

                return PlayerSelectionController.Instance.policePreset.Count;


            default:
                return 0;

        }

    }


    public int GetCurrentSelectedItemIndex(int clothType) {

        // Reads the stored selection for a category; unknown numbers return 0.
        switch (clothType) {

            case 0:

                return config.PresetID;
            case 1:
                return config.HeadID;

            case 2:
                return config.ShirtID;

            case 3:
                return config.PaintID;

            case 4:
                return config.ShoesID;
            case 5:
                return config.PoliceClothID;

            default:
                return 0;

        }

    }



    public void SetClothTypeIndex(int clothType,int index) {

        // Writes the selection for a category; unknown numbers change nothing.
        switch (clothType) {

            case 0:

                config.PresetID = index;
                break;
            case 1:
                config.HeadID = index;
            break;
            case 2:
                config.ShirtID = index;
            break;
            case 3:
                config.PaintID = index;
            break;
            case 4:
                config.ShoesID = index;
            break;
            case 5:
                config.PoliceClothID = index;

                Debug.Log("ID : " + config.PoliceClothID);
            break;

            default:
               
            break;

        }

    }



    public void OnClothingType(int index) {

        if (config.IsPolicePlayer == false)
        {

            //Hide all
            DeactiveAll();

            selectedItems[index].SetActive(true);
            currentSelectedCloth = index;
            currentItemIndex = GetCurrentSelectedItemIndex(currentSelectedCloth);


            // Choosing presets sets IsPresetSelected, and shirts or paint clear it. Heads and
            // shoes leave the flag as it was.
            if (index == 0)
            {
                config.IsPresetSelected = true;
            }
            else if (index == 2 || index == 3)
            {
                config.IsPresetSelected = false;
            }
            PlayerSelectionController.Instance.SetPlayerClothConfig(config);
        }
        else {

            // In police mode no tab highlight is changed; only the category and its stored index
            // are picked up.
            currentSelectedCloth = index;
            currentItemIndex = GetCurrentSelectedItemIndex(currentSelectedCloth);
            PlayerSelectionController.Instance.SetPlayerClothConfig(config);
        }


    }

    private void DeactiveAll() {
        foreach (GameObject item in selectedItems) {
            item.SetActive(false);
        }
    }


    private void CameraAnimate() {

        // Saves the current pose before the move so that OnDone can return to it.
        lastCameraStateAngel = targetCamera.eulerAngles;
        lastCameraStatePos = targetCamera.position;
        StartCoroutine(MoveCameraToTarget(targetCamera.position, cameraWordPos, targetCamera.eulerAngles, cameraWordAngel, false));
    }
   public void OnArrowLeft() {
     
            // Wraps below zero to the last item; for example, with 4 items, index 0 steps to -1
            // and becomes 3.
            currentItemIndex--;
            if (currentItemIndex == -1)
            {
                currentItemIndex = GetClothTypeLength(currentSelectedCloth) - 1;
            }

          

        PlayerSelectionController.Instance.ChangeCloth(config,
                                                    GetCloths(currentSelectedCloth),
                                                    currentItemIndex);
            SetClothTypeIndex(currentSelectedCloth, currentItemIndex);
    }
    public void OnArrowRight() {
            

            
            // Wraps past the end to the first item; for example, with 4 items, index 3 steps to 4
            // and becomes 0.
            currentItemIndex++;
            if (currentItemIndex == GetClothTypeLength(currentSelectedCloth))
            {
                currentItemIndex = 0;
            }
            

        PlayerSelectionController.Instance.ChangeCloth(config,
                                                   GetCloths(currentSelectedCloth),
                                                   currentItemIndex);
            SetClothTypeIndex(currentSelectedCloth, currentItemIndex);
    }

    /// <summary>
    /// Eases the camera position and rotation along cameraCurve. The showcase camera is turned off
    /// for the move in and turned back on only at the end of a move made with enableCameraMotion =
    /// true.
    /// </summary>
    IEnumerator MoveCameraToTarget(Vector3 from, Vector3 to, Vector3 fromAngel, Vector3 toAngel, bool enableCameraMotion)
    {

        if (enableCameraMotion == false)
        {

            showcaseCamera.enabled = false;
        }

        float i = 0.0f;
        // The duration is about alphaFadeTime seconds; for example, 0.5 gives a rate of 2 per
        // second.
        float rate = 1 / alphaFadeTime;

        while (i < 1.0f)
        {

            i += rate * Time.deltaTime;

            targetCamera.position = Vector3.Lerp(from, to,
                cameraCurve.Evaluate(i));

            Vector3 newAngel;
            // LerpAngle takes the shorter way around, so going from 350 to 10 degrees passes
            // through 0 over 20 degrees rather than turning back by 340.
            newAngel.x = Mathf.LerpAngle(fromAngel.x, toAngel.x, cameraCurve.Evaluate(i));
            newAngel.y = Mathf.LerpAngle(fromAngel.y, toAngel.y, cameraCurve.Evaluate(i));
            newAngel.z = Mathf.LerpAngle(fromAngel.z, toAngel.z, cameraCurve.Evaluate(i));

            targetCamera.eulerAngles = newAngel;
            // Yielding 0 resumes the loop on the next frame.
            yield return 0;
        }


        if (enableCameraMotion == true)
        {
            
            showcaseCamera.enabled = true;
            Debug.Log("Enabling Show case");
        }
    }

    IEnumerator FadeThisPanelAlpha(float from, float to , bool reverse)
    {

       

        float i = 0.0f;
        float rate = 1 / alphaFadeTime;


        while (i < 1.0f)
        {

            i += rate * Time.deltaTime;
                                      
            panelCanvasGroup.alpha =  Mathf.Lerp(from, to, fadeCurve.Evaluate(i));
            yield return 0;
        }

        // Waits one more frame after the last alpha step before any deactivation.
        yield return 0;
        if (reverse == true)
        {
            // Deactivating stops this object's coroutines and runs OnDisable.
            gameObject.SetActive(false);
        }

        
    }


    /// <summary>
    /// Same timing as the panel fade, but it drives the car selection panel's alpha and never
    /// deactivates anything.
    /// </summary>
    IEnumerator FadeOutCarSelectionAlpha(float from, float to)
    {
        float i = 0.0f;
        float rate = 1 / alphaFadeTime;

        while (i < 1.0f)
        {

            i += rate * Time.deltaTime;

            panelCarSelectionCanvasGroup.alpha = Mathf.Lerp(from, to, fadeCurve.Evaluate(i));
            yield return 0;
        }


    }
}
