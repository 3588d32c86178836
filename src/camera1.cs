/*
 * Draws mygui over windowRect, prints the rectangle, and shows Capture and Exit buttons. Capture
 * or the L key saves the windowRect area of the screen, encoded as format says, under a
 * time-stamped name in a folder four levels above persistentDataPath, then has the Android media
 * scanner index it. TakeScreenShot reads the pixels straight away, during Update or OnGUI.
 */
using System.IO;
using System;
using System.Net;
using UnityEngine;

public class camera1 : MonoBehaviour {

	public string folderPath;//path to save
	private bool creatingFile = false;
	private StreamWriter file;
	/// <summary>
	/// filecounter keeps names from the same second distinct and also names the file looked for in
	/// persistentDataPath.
	/// </summary>
	private int filecounter = 0;
	private string status;//Status Image

	private string fileName = "snapshot";//current camera name for save TBC
	public Format format;
	public int rectWidth;
	public int rectHeight;
	public int rectXPos;
	public int rectYPos;
	private WebCamTexture wct;
	private Texture2D myTexture2D;
	public Color32[] data;
	public Rect windowRect ;
	private float win_x;
	private float win_y;
	private CookieContainer cookcontainer;
	public enum Format
	{
		PNG,
		JPG
	}
	public Texture2D mygui;
	private GUIStyle currentStyle;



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
		// Keys are read here, once a frame: OnGUI runs for several events in each frame.
		if (Input.GetKeyDown(KeyCode.L))
		{
			TakeScreenShot();
		}
	}
	void LateUpdate()
	{
	}

	void OnGUI()
	{
		// Start sets windowRect to the full screen, so mygui is stretched over all of it.
		GUI.DrawTexture (windowRect, mygui);
		GUI.Label (new Rect (10, 40, 300, 100), windowRect.ToString());

		//Take SS
		if (GUI.Button (new Rect (Screen.width-100,150, 100, 100), "Capture"))
		{
			Debug.Log("Fff");
			TakeScreenShot();
		}
		if (GUI.Button (new Rect (Screen.width-100,300, 100, 30), "Exit" )) 
		{
			Application.Quit();
		}

	}
	void DoMyWindow(int windowID) {

		GUI.DragWindow();
	}
	public void TakeScreenShot()
    {
		int newx = Mathf.FloorToInt(windowRect.x);
		int newy = Mathf.FloorToInt (windowRect.y);
		int neww =Mathf.FloorToInt(windowRect.width);
		int newh = Mathf.FloorToInt(windowRect.height);

		

		Texture2D newTexture2D = new Texture2D(Screen.width,rectHeight);
		// ReadPixels counts y from the bottom and windowRect counts from the top; with a 1080-high
		// screen and the full-screen rect, y is 1080 - 0 - 1080 = 0.
		newTexture2D.ReadPixels(new Rect(newx,Screen.height-newy-newh,neww,newh),0,0,false);
		
		
		
		if (!Directory.Exists (folderPath))
		{
			Directory.CreateDirectory(folderPath);
		}



		// If a file named only by the counter exists, it is moved to destination and WriteAllBytes
		// then replaces its contents.
		string origin = Path.Combine(Application.persistentDataPath,filecounter.ToString());

		string myFolderLocation = folderPath;
		fileName =DateTime.Now.ToString("yyyyMMdd_hhmmss")+ filecounter.ToString()+ (format == Format.PNG ? ".png" : ".jpg");
		string destination = myFolderLocation +fileName;

		  if (File.Exists(origin))
		  {
				File.Move(origin, destination);
				creatingFile = false;
		   }

		// format picks both the extension and the encoder, so the two match.
		File.WriteAllBytes(destination,format == Format.PNG ? newTexture2D.EncodeToPNG() : newTexture2D.EncodeToJPG());
		Destroy(newTexture2D);

		filecounter++;


		// Needs the Android player; the broadcast asks the media scanner to add the file URI to
		// the device's media.
		AndroidJavaClass classPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject objActivity = classPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass classUri = new AndroidJavaClass("android.net.Uri");
		//Here add the full Photos Path so it will be accesible later
		AndroidJavaObject objIntent = new AndroidJavaObject("android.content.Intent",
		                                                    new object[2]{"android.intent.action.MEDIA_SCANNER_SCAN_FILE", classUri.CallStatic<AndroidJavaObject>("parse","file://"+ destination)});		objActivity.Call("sendBroadcast", objIntent);
	}

}
