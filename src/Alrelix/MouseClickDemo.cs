/*
 * On mouse release, turns the cursor into a world point at this object's depth and passes it to
 * target's FollowPathToPoint with pathName.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Alrelix
{
    public class MouseClickDemo : MonoBehaviour
    {
        public Transform target;
        public string pathName;

        private void OnMouseUp()
        {
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            pos.z = transform.position.z;

            target.FollowPathToPoint(pathName, pos, 10);

        }
    }
}
