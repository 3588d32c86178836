/*
 * Runs the on-screen UI. Escape shows an exit confirmation, and the buttons hide while
 * ScreenShot.DisAppearGui is set. The positive and negative buttons slide 300 units up while
 * customEventHandeler.isRendered holds and back down otherwise, with detectText shown only when it
 * does not. The public methods serve as button handlers for loading a scene, opening a web page
 * and quitting.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasScript : MonoBehaviour {

    public GameObject positiveBtn;
    public GameObject NegativeBtn;
    public GameObject FacebookBtn;
    public GameObject CaptureBtn;
    public GameObject detectText;
    public GameObject selfiBtn;
    public GameObject ChangeCameraBtn;
    public GameObject Exist;
    Vector3 orignalPositive;
    Vector3 orignalNegative;
    public CustomEventHandeler customEventHandeler;
    public ScreenShotAndroid ScreenShot;
    /// <summary>
    /// time is the slide progress from 0 to 1 and direction its rate per second; at 2 a full slide
    /// takes half a second.
    /// </summary>
    int direction = 0;
    float time = 0;
    void Start () {
        Exist.SetActive(false);
        detectText.SetActive(false);
        orignalPositive = positiveBtn.GetComponent<RectTransform>().localPosition;
        orignalNegative = NegativeBtn.GetComponent<RectTransform>().localPosition;
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Exist.SetActive(true);
        }

        if (ScreenShot != null)
        {
            if (ScreenShot.DisAppearGui)
            {
                positiveBtn.SetActive(false);
                NegativeBtn.SetActive(false);
                FacebookBtn.SetActive(false);
                CaptureBtn.SetActive(false);
                selfiBtn.SetActive(false);
                ChangeCameraBtn.SetActive(false);
            }
            else
            {
                positiveBtn.SetActive(true);
                NegativeBtn.SetActive(true);
                FacebookBtn.SetActive(true);
                CaptureBtn.SetActive(true);
                selfiBtn.SetActive(true);
                ChangeCameraBtn.SetActive(true);
            }
        }

        if (direction != 0)
        {
            time += direction * Time.deltaTime;
            // The upward slide stops at 1; the downward one clamps at 0 but keeps re-applying the
            // base position.
            if (direction > 0 && time > 1)
            {
                time = 1;
                direction = 0;
            }
            else if (direction < 0 && time < 0)
            {
                time = 0;
            }
            positiveBtn.GetComponent<RectTransform>().localPosition = Vector3.Lerp(orignalPositive, orignalPositive+Vector3.up*300, time);
            NegativeBtn.GetComponent<RectTransform>().localPosition = Vector3.Lerp(orignalNegative, orignalNegative + Vector3.up * 300, time);
        }


        // direction is recomputed every frame, so the S key override lasts a single frame.
        if (customEventHandeler.isRendered)
        {
            direction = 2;

            detectText.SetActive(false);
        }
        else
        {
            direction = -2;

            detectText.SetActive(true);
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            direction = -2;
        }




	}

    /// <summary>
    /// Numbers 1 to 3 load the matching scene; any other number does nothing.
    /// </summary>
    public void GoToSelfiScene(int sceneNum)
    {
        if (sceneNum == 1)
        {
           Application.LoadLevel("Scene_1");
        }
        else if (sceneNum == 2)
        {
            Application.LoadLevel("Scene_2");
        }
        else if (sceneNum == 3)
        {
            
            Application.LoadLevel("Scene_3");
        }
        
    }

    public void openFacebook()
    {
        Application.OpenURL("https://www.facebook.com/sample.gallery.page");
    }

    /// <summary>
    /// True quits the application; false only hides the confirmation.
    /// </summary>
    public void ExistFun(bool isExist)
    {
        if (isExist)
        {
            Application.Quit();
        }
        else
        {
            Exist.SetActive(false);
        }
    }
}
