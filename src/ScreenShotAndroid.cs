/*
 * TakeShot starts a coroutine that waits for the frame to finish rendering and reads the
 * windowRect area into a texture. It then writes the texture to folderPath under a time-stamped
 * name and asks the Android media scanner to index the file. Start sets windowRect to the whole
 * screen, and DisAppearGui stays true while a capture runs.
 */
using System.IO;
using System;
using System.Net;
using UnityEngine;
using System.Collections;

/// <summary>
/// Captures windowRect once the frame has rendered and saves it, encoded as format says, in
/// DCIM/Camera four levels above persistentDataPath.
/// </summary>
public class ScreenShotAndroid : MonoBehaviour {

	public string folderPath;//path to save
	private bool creatingFile = false;
	private StreamWriter file;
	/// <summary>
	/// filecounter goes into each name, so two shots taken in the same second still get different
	/// files.
	/// </summary>
	private int filecounter = 0;



	private string fileName = "snapshot";//current camera name for save TBC
	public Format format;
	public int rectWidth;
	public int rectHeight;
	public int rectXPos;
	public int rectYPos;
	private WebCamTexture wct;
	public bool DisAppearGui=false;
	private Texture2D myTexture2D;
	public Color32[] data;
	public Rect windowRect;
	private float win_x;
	private float win_y;
	private CookieContainer cookcontainer;
	public enum Format
	{
		PNG,
		JPG
	}


	void Start()
	{
		folderPath = Application.persistentDataPath+"/../../../../DCIM/Camera/";
		rectXPos=0;
		rectYPos=0;
		rectWidth = Screen.width;
		rectHeight = Screen.height;
		// The screen stays on while the app runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		win_x=0;
		win_y=0;
		windowRect = new Rect(rectXPos,rectYPos,rectWidth,rectHeight);
		cookcontainer = new CookieContainer ();
	}
	void Update()
	{
		win_x=windowRect.x;
		win_y=windowRect.y;

	}
	void LateUpdate()
	{
       
	}

	public void TakeShot()
	{
		StartCoroutine (TakeScreenshot());

	}

    void OnGUI()
    {
       
    }
	IEnumerator TakeScreenshot()
	{
		DisAppearGui=true;
		// ReadPixels needs a fully rendered frame, so the coroutine waits for the end of the frame
		// before reading.
		yield return new WaitForEndOfFrame();
		int newx = Mathf.FloorToInt(windowRect.x);
		int newy = Mathf.FloorToInt (windowRect.y);
		int neww =Mathf.FloorToInt(windowRect.width);
		int newh = Mathf.FloorToInt(windowRect.height);
		
		
		
		Texture2D newTexture2D = new Texture2D(Screen.width,rectHeight);
		// GUI rectangles count y from the top and ReadPixels counts from the bottom, so y is
		// flipped: on a 1920-high screen, a 400-high rect at y 100 is read from 1420.
		newTexture2D.ReadPixels(new Rect(newx,Screen.height-newy-newh,neww,newh),0,0,false);
		
		
		
		if (!Directory.Exists (folderPath))
		{
			Directory.CreateDirectory(folderPath);
		}
		
		
		
		// origin is a file named only by the counter; if it exists, it is moved to destination and
		// WriteAllBytes then replaces its contents.
		string origin = Path.Combine(Application.persistentDataPath,filecounter.ToString());
		
		string myFolderLocation = folderPath;
		// hh is a 12-hour clock with no AM or PM mark, and the counter follows the time-stamp.
		fileName =DateTime.Now.ToString("yyyyMMdd_hhmmss")+filecounter.ToString()+(format == Format.PNG ? ".png" : ".jpg");
		string destination = myFolderLocation+ fileName;
		
		if (File.Exists(origin))
		{
			File.Move(origin, destination);
			creatingFile = false;
		}
		
		File.WriteAllBytes(destination,format == Format.PNG ? newTexture2D.EncodeToPNG() : newTexture2D.EncodeToJPG());
		Destroy(newTexture2D);
		
		filecounter++;
		{
			// The broadcast hands a file URI for destination to the media scanner so the image
			// shows up among the device's media.
			AndroidJavaClass classPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject objActivity = classPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass classUri = new AndroidJavaClass("android.net.Uri");
			//Here add the full Photos Path so it will be accesible later
			AndroidJavaObject objIntent = new AndroidJavaObject("android.content.Intent", new object[2] { "android.intent.action.MEDIA_SCANNER_SCAN_FILE", classUri.CallStatic<AndroidJavaObject>("parse", "file://" + destination) });
			objActivity.Call("sendBroadcast", objIntent);
		}

		DisAppearGui=false;
	}

}
