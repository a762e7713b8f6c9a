using UnityEngine;

namespace game.Other
{
    /// <summary>
    /// Shared constants: the physics layer masks and tags that the searches use, the button hover
    /// scales and the time cut from a clip's length.
    /// </summary>
    public static class StaticValue
    {
        /// <summary>
        /// One fixed step (Unity's default 0.02 s), taken off a clip's length so its completion
        /// comes just before the clip's last frame.
        /// </summary>
        public const float FixedTimeScale = 0.02f;

        /// <summary>
        /// The scale a button grows to while the cursor is over it.
        /// </summary>
        public static readonly Vector3 BtnEnterSize = Vector3.one * 1.1f;

        /// <summary>
        /// The scale a button goes back to when the cursor leaves.
        /// </summary>
        public static readonly Vector3 BtnExitSize = Vector3.one;

        /// <summary>
        /// The colliders a click on the map finds (scene objects, tower UIs, details).
        /// </summary>
        public static readonly int Layer_Click = LayerMask.GetMask("Click");

        /// <summary>
        /// The bodies that take damage (enemies, soldiers, heroes); Tag_Enemy tells enemies apart.
        /// </summary>
        public static readonly int Layer_Damageable = LayerMask.GetMask("Damageable");

        /// <summary>
        /// What the player can touch in the scene: pickables, tower slots and towers.
        /// </summary>
        public static readonly int Layer_SceneInteractive = LayerMask.GetMask("SceneInteractive");

        /// <summary>
        /// Scene objects that are found by touching them: the areas that free a grabbed enemy,
        /// shadows on the ground.
        /// </summary>
        public static readonly int Layer_TouchSceneGo = LayerMask.GetMask("TouchSceneGo");

        public const string Tag_Enemy = "Enemy";
    }
}
