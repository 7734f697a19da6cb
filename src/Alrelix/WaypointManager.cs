/*
 * Finds the scene's WaypointManager the first time instance is read, then builds a lookup from
 * pathName to each entry of the inspector-filled pathList. Init also turns off the object's
 * Collider. GetPathData then answers by name, returning null for unknown names.
 */
namespace Alrelix
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityStandardAssets.CrossPlatformInput;
    public class WaypointManager : MonoBehaviour
    {
        private static WaypointManager _instance;
        public List<PathData> pathList = new List<PathData>();
        private Dictionary<string, PathData> _pathDic;
        public static WaypointManager instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<WaypointManager>();
                    // Init runs only here, so instance must be read once before GetPathData can
                    // use _pathDic.
                    _instance.Init();
                }
                return _instance;
            }
        }
        public PathData selected { get; set; }
        private void Init()
        {
            GetComponent<Collider>().enabled = false;
            _pathDic = new Dictionary<string, PathData>(pathList.Count);
            for (int i = 0; i < pathList.Count; i++)
            {
                // Add throws on a repeated or null pathName, so path names must be unique and set.
                _pathDic.Add(pathList[i].pathName, pathList[i]);
            }
        }
        public PathData GetPathData(string pathName)
        {
            if (_pathDic.ContainsKey(pathName))
            {
                return _pathDic[pathName];
            }
            return null;
        }
    }
}
