using UnityEngine;

namespace tool
{
    /// <summary>
    /// Positions on the UI canvas, in the units of its 1920 x 1080 reference resolution.
    /// </summary>
    public static class UiTool
    {
        private static readonly Vector2 canvasSize = new Vector2(1920, 1080);

        /// <summary>
        /// Where the main camera shows the world position, measured from the centre of the
        /// canvas: the screen's edges are at ±960 and ±540.
        /// </summary>
        public static Vector2 WorldToUiPos(Vector3 worldPos)
        {
            Vector3 viewPos = UnityEngine.Camera.main.WorldToViewportPoint(worldPos);
            return new Vector2((viewPos.x - 0.5f) * canvasSize.x, (viewPos.y - 0.5f) * canvasSize.y);
        }

        /// <summary>
        /// As WorldToUiPos, measured from the panel's own place on the canvas, so it can be used
        /// as an anchored position of a centred child of that panel.
        /// </summary>
        public static Vector2 WorldToUiPos(Transform panel, Vector3 worldPos)
        {
            return WorldToUiPos(worldPos) - (Vector2)panel.localPosition;
        }
    }
}
