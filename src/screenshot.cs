using UnityEngine;
using System.IO;
 
public class screenshot : MonoBehaviour
{
	int screenshotCount;
	
	// Update is called once per frame
	void Update ()
    {
        // Runs on every frame a touch is held, so one press can save several files.
        if(Input.touches.Length>0)
        {
			string filename;
			do{
				screenshotCount++;
				filename = "screenshot"+(screenshotCount)+".png";
			}while(File.Exists(filename));
            Application.CaptureScreenshot(filename);
        }
	}
}
