using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
    /// <summary>
    /// On-screen stick: the finger's offset from where it went down, clamped to yaricap pixels,
    /// gives sonuc in -1..1 on the axes that hareketModu allows. Lifting the finger gives zero.
    /// </summary>
    public class JoystickUI : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        public HareketModu hareketModu = HareketModu.XveY;
        public float yaricap = 100;
        public Vector3 sonuc;
        private Vector2 baslangic;

        public void OnPointerDown(PointerEventData data)
        {
            baslangic = data.position;
            OnDrag(data);
        }

        public void OnDrag(PointerEventData data)
        {
            Vector2 fark = data.position - baslangic;
            if (hareketModu == HareketModu.SadeceX)
            {
                fark.y = 0;
            }
            else if (hareketModu == HareketModu.SadeceY)
            {
                fark.x = 0;
            }
            sonuc = Vector2.ClampMagnitude(fark, yaricap) / yaricap;
        }

        public void OnPointerUp(PointerEventData data)
        {
            sonuc = Vector3.zero;
        }
    }
}
