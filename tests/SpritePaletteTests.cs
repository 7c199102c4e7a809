/*
 * Checks that a new SpritePalette starts with an empty sprite list, and that added sprites keep
 * insertion order rather than creation order.
 */
namespace EasyMotion2D.Tests
{
	using UnityEngine;
	using Xunit;

	public class SpritePaletteTests
	{
		[Fact]
		public void NewPaletteIsEmptyAndKeepsSpritesInOrder()
		{
			SpritePalette palette = new SpritePalette();
			Assert.Empty(palette.paletteSprite);

			Sprite first = new Sprite(), second = new Sprite();
			palette.paletteSprite.Add(second);
			palette.paletteSprite.Add(first);
			Assert.Equal(new[] { second, first }, palette.paletteSprite);
		}
	}
}
