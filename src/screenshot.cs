using UnityEngine;
using System.IO;
 
public class screenshot : MonoBehaviour
{
	int screenshotCount;
	
	// Update is called once per frame
	void Update ()
    {
        // Only the frame a touch begins saves a file, however long it is held.
        if(Input.touches.Length>0 && Input.touches[0].phase == TouchPhase.Began)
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
