/*
 * Spawns an unrotated copy of a where the finger touches, 10 units deep.
 */
using Lean.Touch;
using UnityEngine;
using Alrelix;
public class deneme : MonoBehaviour {
    public GameObject a;
    public void denemme(LeanFinger parmak)
    {
        Instantiate(a, parmak.GetWorldPosition(10, null), Quaternion.identity);

    }
}
