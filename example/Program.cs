/*
 * Drives the components by hand. Two cameras are queued with an empty slot between them and
 * updated. A layer-3 sprite with depth 100 is enabled, late-updated and disabled, and its first
 * primitive's sort key is printed. Last, the runtime version is printed.
 */
namespace EasyMotion2D.Example
{
	using System;
	using UnityEngine;

	/// <summary>
	/// Plays the engine's part: creates game objects, adds components and sends them the engine's
	/// messages.
	/// </summary>
	class Program
	{
		static void Main()
		{
			Camera main = new GameObject().AddComponent<Camera>();
			main.name = "Main";
			Camera ui = new GameObject().AddComponent<Camera>();
			ui.name = "UI";

			GameObject queueObject = new GameObject();
			queueObject.AddComponent<CameraRenderQueue>().renderQueue = new Camera[] { main, null, ui };
			queueObject.SendMessage("Update");

			GameObject spriteObject = new GameObject();
			spriteObject.layer = 3;
			SpritePipelineHelper sprite = spriteObject.AddComponent<SpritePipelineHelper>();
			sprite.depth = 100;
			spriteObject.SendMessage("OnEnable");
			spriteObject.SendMessage("LateUpdate");
			// X16 pads the 64-bit key to sixteen hex digits.
			Console.WriteLine("Sort key: 0x" + sprite.primitives[0].compareKey.ToString("X16"));
			spriteObject.SendMessage("OnDisable");

			Console.WriteLine("Version: " + RuntimeVersion.GetVersion());
		}
	}
}
