namespace Alrelix
{
    using System.Collections;
    using System.Collections.Generic;
    using UnityEngine;
    public static class WaypointExtensions
    {
        private static readonly Dictionary<Transform, Coroutine> _moving = new Dictionary<Transform, Coroutine>();

        /// <summary>
        /// Moves the transform at speed units a second along the named path, from the waypoint
        /// nearest it to the one nearest point, then onto point. A new call replaces the running
        /// one; an unknown path name leaves the transform where it is.
        /// </summary>
        public static void FollowPathToPoint(this Transform transform, string pathName, Vector3 point, float speed)
        {
            PathData path = WaypointManager.instance.GetPathData(pathName);
            if (path == null)
            {
                return;
            }
            int first = Nearest(path.waypoints, transform.position);
            int last = Nearest(path.waypoints, point);
            int step = last >= first ? 1 : -1;
            var route = new List<Vector3>();
            for (int i = first; i != last + step; i += step)
            {
                route.Add(path.waypoints[i]);
            }
            route.Add(point);

            if (_moving.TryGetValue(transform, out Coroutine running))
            {
                WaypointManager.instance.StopCoroutine(running);
            }
            _moving[transform] = WaypointManager.instance.StartCoroutine(Follow(transform, route, speed));
        }

        private static int Nearest(List<Vector3> waypoints, Vector3 position)
        {
            int nearest = 0;
            for (int i = 1; i < waypoints.Count; i++)
            {
                if (Vector3.Distance(waypoints[i], position) < Vector3.Distance(waypoints[nearest], position))
                {
                    nearest = i;
                }
            }
            return nearest;
        }

        private static IEnumerator Follow(Transform transform, List<Vector3> route, float speed)
        {
            foreach (Vector3 target in route)
            {
                while (transform.position != target)
                {
                    transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
                    yield return null;
                }
            }
            _moving.Remove(transform);
        }
    }
}
