// Stand-in for the Vuforia (QCAR) AR SDK: the AR camera, trackables, virtual buttons and the
// abstract bases of the game's behaviours. There is no camera image: the host says which
// trackables the camera sees and which virtual buttons a hand covers.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The Android glue that the AR camera starts.</summary>
public class AndroidUnityPlayer
{
	public void InitializePlatform()
	{
		Debug.Log("AndroidUnityPlayer: platform initialized");
	}
}

/// <summary>The AR camera: each frame it gives every trackable the status the camera reports.</summary>
public class QCARAbstractBehaviour : MonoBehaviour
{
	/// <summary>Host side: the trackables the camera sees and the virtual buttons a hand covers.</summary>
	public static readonly HashSet<string> Seen = new HashSet<string>(), Covered = new HashSet<string>();

	protected AndroidUnityPlayer mAndroidUnityPlayer;

	void Awake()
	{
		if (mAndroidUnityPlayer != null) mAndroidUnityPlayer.InitializePlatform();
	}

	void Update()
	{
		foreach (TrackableBehaviour t in FindObjectsOfType<TrackableBehaviour>())
			t.SetStatus(Seen.Contains(t.TrackableName) ? TrackableBehaviour.Status.TRACKED : TrackableBehaviour.Status.NOT_FOUND);
		foreach (VirtualButtonAbstractBehaviour b in FindObjectsOfType<VirtualButtonAbstractBehaviour>())
			b.SetPressed(Covered.Contains(b.name));
	}
}

public static class QCARRuntimeUtilities
{
	/// <summary>True while an AR camera exists.</summary>
	public static bool IsQCAREnabled() { return Object.FindObjectOfType<QCARAbstractBehaviour>() != null; }
}

public interface ITrackableEventHandler
{
	void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus);
}

public class TrackableBehaviour : MonoBehaviour
{
	public enum Status { UNKNOWN, UNDEFINED, NOT_FOUND, DETECTED, TRACKED, EXTENDED_TRACKED }

	Status mStatus = Status.UNKNOWN;
	readonly List<ITrackableEventHandler> handlers = new List<ITrackableEventHandler>();

	/// <summary>The target's name in the AR database: here, its object's name.</summary>
	public string TrackableName { get { return name; } }

	public void RegisterTrackableEventHandler(ITrackableEventHandler handler) { handlers.Add(handler); }

	internal void SetStatus(Status status)
	{
		if (status == mStatus) return;
		Status previous = mStatus;
		mStatus = status;
		foreach (ITrackableEventHandler h in handlers.ToArray()) h.OnTrackableStateChanged(previous, status);
	}
}

public class MarkerAbstractBehaviour : TrackableBehaviour { }
public class MultiTargetAbstractBehaviour : TrackableBehaviour { }
public class WordAbstractBehaviour : TrackableBehaviour { }
public class SurfaceAbstractBehaviour : TrackableBehaviour { }
public class PropAbstractBehaviour : TrackableBehaviour { }

public interface IVirtualButtonEventHandler
{
	void OnButtonPressed(VirtualButtonAbstractBehaviour vb);
	void OnButtonReleased(VirtualButtonAbstractBehaviour vb);
}

public class VirtualButtonAbstractBehaviour : MonoBehaviour
{
	readonly List<IVirtualButtonEventHandler> handlers = new List<IVirtualButtonEventHandler>();
	bool pressed;

	public void RegisterEventHandler(IVirtualButtonEventHandler handler) { handlers.Add(handler); }

	internal void SetPressed(bool value)
	{
		if (value == pressed) return;
		pressed = value;
		foreach (IVirtualButtonEventHandler h in handlers.ToArray())
			if (value) h.OnButtonPressed(this); else h.OnButtonReleased(this);
	}
}

public class MaskOutAbstractBehaviour : MonoBehaviour
{
	public Material maskMaterial;
}

public class WireframeBehaviour : MonoBehaviour { }

public class TextRecoAbstractBehaviour : MonoBehaviour { }
public class SmartTerrainAbstractBehaviour : MonoBehaviour { }
public class WebCamAbstractBehaviour : MonoBehaviour { }
public class SetBGCameraLayerAbstractBehaviour : MonoBehaviour { }
public class KeepAliveAbstractBehaviour : MonoBehaviour { }
public class UserDefinedTargetBuildingAbstractBehaviour : MonoBehaviour { }
public class TurnOffAbstractBehaviour : MonoBehaviour { }
