/*
 * Each frame, manually renders every camera in the listed array, in array order.
 */
using UnityEngine;

namespace EasyMotion2D
{
	public class CameraRenderQueue : MonoBehaviour
	{	
		/// <summary>
		/// Cameras to render.
		/// </summary>
		public Camera[] renderQueue = new Camera[0];
		
		private void Update()
		{
			foreach (Camera c in renderQueue)
			{
				// Skips empty slots and cameras that have been destroyed.
				if (c != null && c)
					c.Render();
			}
		}
	}
}
