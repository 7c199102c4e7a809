/*
 * Checks that updating a CameraRenderQueue renders its cameras in array order, not creation order,
 * and skips a null slot. It reads the console lines that Camera.Render writes.
 */
namespace EasyMotion2D.Tests
{
	using System;
	using System.IO;
	using UnityEngine;
	using Xunit;

	public class CameraRenderQueueTests
	{
		[Fact]
		public void UpdateRendersCamerasInArrayOrderAndSkipsEmptySlot()
		{
			Camera first = new GameObject().AddComponent<Camera>();
			first.name = "First";
			Camera second = new GameObject().AddComponent<Camera>();
			second.name = "Second";
			GameObject host = new GameObject();
			host.AddComponent<CameraRenderQueue>().renderQueue = new Camera[] { second, null, first };

			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try { host.SendMessage("Update"); }
			finally { Console.SetOut(console); }

			// The final empty string comes from the newline after the last line.
			Assert.Equal(new[] { "Camera Second rendered", "Camera First rendered", "" }, output.ToString().Split(Environment.NewLine));
		}
	}
}
