/*
 * Sprite clickable that, in Awake, takes the SpriteRendererVisualRender on its own object in place
 * of the serialized field.
 */
using game.Detail;
using game.Other;
using plug;
using UnityEngine;

namespace game.Detail
{
    public class TowerSpriteRenderItem :SpriteRenderClickableItem
    {
        private void Awake()
        {
            this.spriteRendererVisual = this.GetComponent<SpriteRendererVisualRender>();
        }
    }
}
