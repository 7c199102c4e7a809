/*
 * Declares a single render mode, None.
 */
namespace EasyMotion2D
{
	public enum SpriteRenderMode
	{
		None,
	}
}
