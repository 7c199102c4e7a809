/*
 * Asset that holds an editable, serialized list of sprites.
 */
namespace EasyMotion2D
{
    using UnityEngine;
    using System.Collections.Generic;

    public class SpritePalette : ScriptableObject
    {
        public List<Sprite> paletteSprite = new List<Sprite>();
    }

}
