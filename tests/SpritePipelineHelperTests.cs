/*
 * Drives SpritePipelineHelper through OnEnable, LateUpdate and OnDisable via SendMessage and
 * checks the static per-layer group lists. Enabling adds its primitive group to its game object's
 * layer and stamps the first primitive with owner, instance id and a batch break. A layer change
 * seen at LateUpdate moves the group, and disabling removes it.
 */
namespace EasyMotion2D.Tests
{
	using UnityEngine;
	using Xunit;

	public class SpritePipelineHelperTests
	{
		static SpritePipelineHelper Enabled(int layer, int depth)
		{
			GameObject gameObject = new GameObject();
			gameObject.layer = layer;
			SpritePipelineHelper sprite = gameObject.AddComponent<SpritePipelineHelper>();
			sprite.depth = depth;
			gameObject.SendMessage("OnEnable");
			return sprite;
		}

		// Each call makes a newer game object, so a later sprite has the higher instance id.
		static ulong Key(int layer, int depth)
		{
			SpritePipelineHelper sprite = Enabled(layer, depth);
			sprite.gameObject.SendMessage("LateUpdate");
			// Disabling removes the group again, so the shared static layer lists do not build up
			// entries across tests.
			sprite.gameObject.SendMessage("OnDisable");
			return sprite.primitives[0].compareKey;
		}

		[Fact]
		public void EnableRegistersOnLayerAndStampsPrimitivesDisableUnregisters()
		{
			SpritePipelineHelper sprite = Enabled(3, 0);
			SpritePrimitive primitive = sprite.primitives[0];
			Assert.Contains(sprite.primitiveGroup, SpritePrimitiveGroup.layers[3]);
			Assert.Same(sprite.gameObject, primitive.ownerObject);
			Assert.Equal(sprite.gameObject.GetInstanceID(), primitive.ownerID);
			Assert.True(primitive.breakBatch);

			sprite.gameObject.SendMessage("OnDisable");
			Assert.DoesNotContain(sprite.primitiveGroup, SpritePrimitiveGroup.layers[3]);
		}

		[Fact]
		public void LayerChangeMovesRegistrationToNewLayerOnly()
		{
			SpritePipelineHelper sprite = Enabled(3, 0);
			sprite.gameObject.layer = 5;
			sprite.gameObject.SendMessage("LateUpdate");
			Assert.DoesNotContain(sprite.primitiveGroup, SpritePrimitiveGroup.layers[3]);
			Assert.Contains(sprite.primitiveGroup, SpritePrimitiveGroup.layers[5]);

			sprite.gameObject.SendMessage("OnDisable");
			// All 32 lists are scanned, so no stale entry is left on either layer.
			Assert.All(SpritePrimitiveGroup.layers, groups => Assert.DoesNotContain(sprite.primitiveGroup, groups));
		}

		[Fact]
		public void SortKeyFields()
		{
			ulong key = Key(3, 100);
			// A higher layer or a higher depth gives a smaller key, even though each later sprite
			// has the higher instance id.
			Assert.True(Key(4, 100) < key);
			Assert.True(Key(3, 101) < key);
			Assert.Equal(0xEul, key >> 60);

			// Depth 1124 is 1024 above 100. Bits 49 to 58 hold 1023 minus 100, so only the low ten
			// bits of depth reach the key, inverted. Layer 20 leaves bits 59 to 62 at zero.
			key = Key(20, 1024 + 100);
			Assert.Equal(0ul, (key >> 59) & 0xF);
			Assert.Equal(1023ul - 100, (key >> 49) & 0x3FF);
			Assert.Equal(63ul << 17, key & 0x7FFFFF);
		}
	}
}
