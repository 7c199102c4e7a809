/*
 * Keeps one sprite primitive group registered in the render layer that matches the game object's
 * layer. It does this in edit mode as well, and every LateUpdate it recomputes a 64-bit sort key
 * for each primitive. OnEnable adds the group to a layer and stamps owner data onto the
 * primitives, and OnDisable removes the group from that same layer. From the high bits down, the
 * key holds an opaque flag, an inverted layer, an inverted depth, the instance ID, an inverted
 * sub-layer and a texture ID. precalcKey builds the per-frame part, and calcSortKey ORs in the
 * sub-layer and texture.
 */
namespace EasyMotion2D
{
	using UnityEngine;

	[ExecuteInEditMode]
	public class SpritePipelineHelper : MonoBehaviour
		, SpriteRenderable
	{
		/// <summary>
		/// Bit positions: flag at 63, layer 59–62, depth 49–58, instance ID 23–48, sub-layer 17–22,
		/// render mode at 13, texture 0–12, so no two fields overlap.
		/// </summary>
		internal const int semiTransparentOffset = 63;
		internal const int layerBitOffset = 59;
		internal const int zBitOffset = 49;
		internal const int instanceIDBitOffset = 23;
		internal const int subLayerBitOffset = 17;
		internal const int renderModeBitOffset = 13;
		internal const int texIDBitOffset = 0;
		internal const uint layerMask = 0xF;
		internal const uint depthInLayerMask = 0x3ff;
		internal const ulong oidMask = 0x3ffffffUL;
		internal const ulong texMask = 0x1fff;
		public const uint maxDepthInLayer = 1024;
		internal const float depthTick = 0.0625f;

		[SerializeField, HideInInspector]
		internal SpritePrimitive[] primitives = new SpritePrimitive[] { new SpritePrimitive(1) };
		internal SpritePrimitiveGroup primitiveGroup = new SpritePrimitiveGroup();
		internal IntHolder count = new IntHolder(1);
		public int depth = 0;

		/// <summary>
		/// Remembers the layer the group was added to, so removal targets that layer even after
		/// gameObject.layer has changed.
		/// </summary>
		int instanceID = 0;
		int gameObjectLayer = 0;

		ulong preCalcKey = 0;
		float preCalcZ = 0;

		void OnEnable()
		{
			gameObjectLayer = gameObject.layer;

			primitiveGroup.count = count;
			primitiveGroup.owner = gameObject;
			primitiveGroup.visible = true;
			primitiveGroup.renderable = this;
			primitiveGroup.layer = gameObjectLayer;
			primitiveGroup.breakBatch = true;
			primitiveGroup.primitives = primitives;
			primitiveGroup.AddToLayer(gameObjectLayer);

			var gameObj = gameObject;
			instanceID = gameObj.GetInstanceID();

			for (int i = 0; i < primitives.Length; i++)
			{
				primitives[i].ownerObject = gameObj;
				primitives[i].ownerID = instanceID;
				primitives[i].breakBatch = true;
			}
		}

		public void DoApply()
		{
		}

		void OnDisable()
		{
			primitiveGroup.RemoveFromLayer(gameObjectLayer);
		}

		void LateUpdate()
		{
			// Moves the group when the object's layer changes, removing it from the old layer
			// before re-adding it to the new one.
			if (gameObjectLayer != gameObject.layer)
			{
				primitiveGroup.RemoveFromLayer(gameObjectLayer);
				gameObjectLayer = gameObject.layer;
				primitiveGroup.layer = gameObjectLayer;
				primitiveGroup.AddToLayer(gameObjectLayer);
			}

			// Passing 0 and 0 gives every primitive sub-layer field 63 and texture 0.
			preCalcKey = precalcKey((uint)gameObjectLayer, (uint)depth, SpriteRenderMode.None, false);
			for (int i = 0; i < primitives.Length; i++)
			{
				primitives[i].compareKey = calcSortKey(0, 0);
			}
		}

		public void DoClipping(Vector3 pos, float radius, Vector3 orig)
		{
		}


		/// <summary>
		/// As a side effect, this also stores preCalcZ.
		/// </summary>
		internal ulong precalcKey(uint gameObjectLayer, uint depthInLayer, SpriteRenderMode renderMode, bool applyLayerToZ)
		{
			ulong semiBit = 0;

			// Layers above 15 clamp to 15, which is stored as 0.
			uint clampedLayer = (gameObjectLayer > layerMask ? layerMask : gameObjectLayer) & layerMask; // clamp layer
			// Depth wraps instead of clamping: 1030 becomes 6 and -1 (cast to uint) becomes 1023.
			uint clampedDepth = depthInLayer & depthInLayerMask; // clamp depth in layer

			// Example: clampedLayer 2, clampedDepth 100 gives 2 * 64 + 100 * 0.0625 = 134.25.
			preCalcZ = clampedLayer * 64 + clampedDepth * depthTick; // Z = (#L * (1024/16)) + (#D * (1/16))
															// (0~16)       (0~64)	   (0~1024)  (0~64)

			ulong oid = ((uint)instanceID) & oidMask;

			// Layer and depth are stored as mask minus value, so a higher value gives a lower key;
			// clampedDepth 1023 stores 0.
			return
				(1ul << semiTransparentOffset) // default fully opaque flag
				| (ulong)(layerMask - clampedLayer) << layerBitOffset // 4bits (0~15) inverse layer, ordering front to back
				| (ulong)(depthInLayerMask - clampedDepth) << zBitOffset // 10bit (0~1023) inverse z, ordering front to back
				| oid << instanceIDBitOffset // 26bit (0~67108863) instanceID, ordering by texture
				| semiBit << renderModeBitOffset // semiTransparent flag
				;
		}

		internal ulong calcSortKey(ulong texId, uint subLayer)
		{
			// subLayer must be 0–63; anything larger makes 63 - subLayer wrap and spill into the
			// higher fields.
			unchecked
			{
				return preCalcKey
					| ((63ul - subLayer) << subLayerBitOffset) // 6bits (0~63) inverse subLayer, ordering front to back
					| (texId & texMask) // 13bits (0x0~0x1FFF) textureID, ordering by texture
					;
			}
		}
	}
}
