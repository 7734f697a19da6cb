namespace Alrelix
{
    using System.Collections.Generic;
    using UnityEngine;
    /// <summary>
    /// A named path for WaypointManager: its waypoints in order.
    /// </summary>
    [System.Serializable]
    public class PathData
    {
        public string pathName;
        public List<Vector3> waypoints = new List<Vector3>();
    }
}
