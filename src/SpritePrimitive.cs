/*
 * Plain data: a count, owner object and instance id, batch-break flag and 64-bit sort key.
 */
namespace EasyMotion2D
{
	using UnityEngine;

	public class SpritePrimitive
	{
		public int count;
		public GameObject ownerObject;
		public int ownerID;
		public bool breakBatch;
		public ulong compareKey;

		public SpritePrimitive(int count)
		{
			this.count = count;
		}
	}
}
