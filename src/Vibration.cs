using UnityEngine;

public static class Vibration
{
    /// <summary>
    /// Asks the plug-in's activity, the current activity that VibrationActivity holds, to vibrate
    /// the phone.
    /// </summary>
    public static void Vibrate()
    {
        VibrationActivity.activityObj.Call("vibrate");
    }
}
