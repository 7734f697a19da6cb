/*
 * Holds Android Java handles created when the class is first used: one Java class, Unity's player
 * class, and the current activity read from it.
 */
using UnityEngine;

public static class VibrationActivity
{
    public static AndroidJavaClass activityClass = new AndroidJavaClass("com.izaron.androideffects.vibration.MyMainActivity");
    public static AndroidJavaClass unityActivityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
    public static AndroidJavaObject activityObj =  unityActivityClass.GetStatic<AndroidJavaObject>("currentActivity");
}
