/*
 * Contract with two calls: DoApply, and DoClipping taking position, radius and origin.
 */
namespace EasyMotion2D
{
	using UnityEngine;

	public interface SpriteRenderable
	{
		void DoApply();
		void DoClipping(Vector3 pos, float radius, Vector3 orig);
	}
}
