/*
 * Draws a column of read-only text labels through Unity's immediate-mode GUI. The labels report
 * the operating system, device, processor, memory, graphics adapter, screen resolution and shader
 * level, taken from SystemInfo and Screen. Nothing is kept between calls, so each OnGUI pass reads
 * every value again.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Info : MonoBehaviour
{
	public virtual void OnGUI()
	{
		GUILayout.Label("Anguilla 3D Benchmark 2013 v1.0");
		GUILayout.Label("Download Windows Ver: www.benchmark-download.example/game");
		// RuntimeServices.op_Addition is the Boo runtime's dynamic plus operator; here it joins
		// each label prefix with its value.
		GUILayout.Label(RuntimeServices.op_Addition("Operating System: ", SystemInfo.operatingSystem));
		GUILayout.Label(RuntimeServices.op_Addition("Device: ", SystemInfo.deviceModel));
		GUILayout.Label(RuntimeServices.op_Addition("Processor: ", SystemInfo.processorType));
		GUILayout.Label(RuntimeServices.op_Addition("Processor Number Core: ", SystemInfo.processorCount));
		GUILayout.Label(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Memory: ", SystemInfo.systemMemorySize), " MB"));
		GUILayout.Label(RuntimeServices.op_Addition("Graphic: ", SystemInfo.graphicsDeviceName));
		// Nested additions build text such as "Resolution: 1920x1080" from the current screen
		// width and height.
		GUILayout.Label(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Resolution: ", Screen.width), "x"), Screen.height));
		GUILayout.Label(RuntimeServices.op_Addition("Graphic Memory: ", " not available in free version"));
		GUILayout.Label(RuntimeServices.op_Addition("Graphic Ver: ", SystemInfo.graphicsDeviceVersion));
		GUILayout.Label(RuntimeServices.op_Addition("Graphic Driver: ", SystemInfo.graphicsDeviceVendor));
		GUILayout.Label(RuntimeServices.op_Addition("Graphic Shaders Level: ", SystemInfo.graphicsShaderLevel));
	}

	public virtual void Main()
	{
	}
}
