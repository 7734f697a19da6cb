// Small replacement of Lean Touch's finger (Lean.Touch.LeanFinger), written from the game's calls:
// a finger at a screen point.
using UnityEngine;

namespace Lean.Touch
{
    public class LeanFinger
    {
        /// <summary>Where the finger is, in screen pixels.</summary>
        public Vector2 ScreenPosition;

        /// <summary>The world point under the finger, distance units in front of the camera
        /// (Camera.main when camera is null).</summary>
        public Vector3 GetWorldPosition(float distance, Camera camera)
        {
            if (camera == null)
                camera = Camera.main;
            return camera.ScreenToWorldPoint(new Vector3(ScreenPosition.x, ScreenPosition.y, distance));
        }
    }
}
