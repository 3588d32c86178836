/*
 * The detectbtn button starts a coroutine that waits for the frame to end and has Unity save a
 * screenshot under persistentDataPath. It waits for that file, moves it into the DCIM/Camera
 * folder four levels above, tells the Android media scanner about it and opens it by path. Update
 * runs a separate move-and-scan pass for fileName while creatingFile is set.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections;

public class wwww : MonoBehaviour
{
	
	

	private bool creatingFile = false;
	private string myFilename;
	public Format format;
	private int filecounter = 0;

	private string fileName = "LOLO.jpg";
	public enum Format
	{
		PNG,
		JPG
	}


	void Start()
	{
	}
    
	void Update()
	{
		// The scan broadcast runs on every frame that creatingFile is true, and the flag clears
		// only after a move succeeds, so the pass repeats until origin appears.
		if (creatingFile)
		{
			string origin = Path.Combine(Application.persistentDataPath,fileName);
		
			string myFolderLocation = Application.persistentDataPath+"/../../../../DCIM/Camera/";
			string destination = myFolderLocation+fileName;
			if (!Directory.Exists (myFolderLocation))
			{
				Directory.CreateDirectory(myFolderLocation);
			}
			if (File.Exists(origin))
			{
				File.Move(origin, destination);
				creatingFile = false;
			}
			AndroidJavaClass classPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject objActivity = classPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaClass classUri = new AndroidJavaClass("android.net.Uri");
			//Here add the full Photos Path so it will be accesible later
			AndroidJavaObject objIntent = new AndroidJavaObject("android.content.Intent",
			                                                    new object[2]{"android.intent.action.MEDIA_SCANNER_SCAN_FILE", classUri.CallStatic<AndroidJavaObject>("parse","file://"+ destination)});
			objActivity.Call("sendBroadcast", objIntent);
			
			
		}
	}

	void OnGUI()
	{
		if (GUI.Button(new Rect(Screen.width-300, 150, 300, 150), "detectbtn"))
		{
			
			
			StartCoroutine(TakeScreenshot());
		}
	}
	
	IEnumerator TakeScreenshot()
	{
		yield return new WaitForEndOfFrame();
		
		// Lolo sits between the time-stamp and filecounter, and the counter keeps names from the
		// same second distinct.
		myFilename =DateTime.Now.ToString("yyyyMMdd_hhmmss")+"Lolo"+ filecounter.ToString()+ (format == Format.PNG ? ".png" : ".jpg");

		string myDefaultLocation = Application.persistentDataPath + "/" + myFilename;
		string myFolderLocation = Application.persistentDataPath+"/../../../../DCIM/Camera/";
		string myScreenshotLocation = myFolderLocation + myFilename;
		if (!Directory.Exists (myFolderLocation))
		{
			Directory.CreateDirectory(myFolderLocation);
		}
		
		Application.CaptureScreenshot(myFilename);
		// On a device the file is written later, so the move waits until it is there.
		while (!File.Exists(myDefaultLocation)) yield return null;
		
		// File.Move throws if the destination already exists, which the counter in the name guards
		// against for successive shots.
		System.IO.File.Move(myDefaultLocation, myScreenshotLocation);

		AndroidJavaClass classPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject objActivity = classPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaClass classUri = new AndroidJavaClass("android.net.Uri");
		//Here add the full Photos Path so it will be accesible later
		AndroidJavaObject objIntent = new AndroidJavaObject("android.content.Intent",
		                                                    new object[2]{"android.intent.action.MEDIA_SCANNER_SCAN_FILE", classUri.CallStatic<AndroidJavaObject>("parse","file://"+ myScreenshotLocation)});
		objActivity.Call("sendBroadcast", objIntent);
		
		Application.OpenURL(myScreenshotLocation);
		// The counter advances only after the move and broadcast, so a failed move leaves it
		// unchanged for the next shot.
		filecounter++;
	}
    
	
}
