using System;
using UnityEngine;
using Boo.Lang.Runtime;

/// <summary>
/// Shows the device and screen details on screen for the benchmark, drawn by the immediate-mode
/// GUI.
/// </summary>
[Serializable]
public class Info : MonoBehaviour
{
	public Info()
	{
	}

	/// <summary>
	/// OnGUI can run several times per frame, so every label is rebuilt on each call; nothing here
	/// is cached.
	/// </summary>
	public virtual void OnGUI()
	{
		GUILayout.Label("Anguilla 3D Benchmark 2013 v1.0", new GUILayoutOption[0]);
		GUILayout.Label("Download Windows Ver: www.benchmark-download.example/game", new GUILayoutOption[0]);
		GUILayout.Label(RuntimeServices.op_Addition("Operating System: ", SystemInfo.operatingSystem), new GUILayoutOption[0]);
		GUILayout.Label(RuntimeServices.op_Addition("Device: ", SystemInfo.deviceModel), new GUILayoutOption[0]);
		GUILayout.Label(RuntimeServices.op_Addition("Processor: ", SystemInfo.processorType), new GUILayoutOption[0]);
		// The core count is boxed so the runtime concatenation accepts it; a machine with 4 cores
		// shows "Processor Number Core: 4".
		GUILayout.Label(RuntimeServices.op_Addition("Processor Number Core: ", (object)SystemInfo.processorCount), new GUILayoutOption[0]);
		GUILayout.Label(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Memory: ", (object)SystemInfo.systemMemorySize), " MB"), new GUILayoutOption[0]);
		GUILayout.Label(RuntimeServices.op_Addition("Graphic: ", SystemInfo.graphicsDeviceName), new GUILayoutOption[0]);
		// Screen size is read on each call, so the text follows a resize, for example "Resolution:
		// 1280x720".
		GUILayout.Label(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Resolution: ", (object)Screen.width), "x"), (object)Screen.height), new GUILayoutOption[0]);
		// This line always shows fixed text and reads no device value.
		GUILayout.Label(RuntimeServices.op_Addition("Graphic Memory: ", " not available in free version"), new GUILayoutOption[0]);
		GUILayout.Label(RuntimeServices.op_Addition("Graphic Ver: ", SystemInfo.graphicsDeviceVersion), new GUILayoutOption[0]);
		GUILayout.Label(RuntimeServices.op_Addition("Graphic Driver: ", SystemInfo.graphicsDeviceVendor), new GUILayoutOption[0]);
		GUILayout.Label(RuntimeServices.op_Addition("Graphic Shaders Level: ", (object)SystemInfo.graphicsShaderLevel), new GUILayoutOption[0]);
	}

	public virtual void Main()
	{
	}
}
