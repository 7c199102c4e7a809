namespace EasyMotion2D
{
	using UnityEngine;
	using System.Collections.Generic;

	public class SpritePrimitiveGroup
	{
		/// <summary>
		/// The groups registered on each of the 32 game-object layers; a renderer draws from these.
		/// </summary>
		public static List<SpritePrimitiveGroup>[] layers = new List<SpritePrimitiveGroup>[32];

		public IntHolder count;
		public GameObject owner;
		public bool visible;
		public SpriteRenderable renderable;
		public int layer;
		public bool breakBatch;
		public SpritePrimitive[] primitives;

		static SpritePrimitiveGroup()
		{
			for (int i = 0; i < layers.Length; i++)
				layers[i] = new List<SpritePrimitiveGroup>();
		}

		public void AddToLayer(int layer)
		{
			layers[layer].Add(this);
		}

		public void RemoveFromLayer(int layer)
		{
			layers[layer].Remove(this);
		}
	}
}
