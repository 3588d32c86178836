/*
 * Needs a Camera; its private constructor creates the AndroidUnityPlayer held in
 * mAndroidUnityPlayer.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class QCARBehaviour : QCARAbstractBehaviour
{
    private QCARBehaviour()
    {
        mAndroidUnityPlayer = new AndroidUnityPlayer();
    }
}
