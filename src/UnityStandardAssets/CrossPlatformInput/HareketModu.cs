using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>
    /// Reordering the members changes their numeric values, breaking any stored mode.
    /// </summary>
    public enum HareketModu
    {
        XveY,       //Hareket modlarını kontrol ettiğimiz enum'u oluşturuyoruz
        SadeceX,        //Hareket Modları = 0 - XveY - Tüm Yön / 1 - Sadece X / 2 - Sadece Y
        SadeceY,
    }
}
