/*
 * Runs a callback once after a delay by adding a component that removes itself. Set reuses any
 * Cooltimer already on the GameObject, so a new call replaces the pending delay and callback.
 */
using System;
using UnityEngine;

namespace Alrelix
{
    public class Cooltimer : MonoBehaviour
    {
        public float cooltime;
        public Action onFinished;

        public static Cooltimer Set(Component component, float cooltime, Action onFinished)
        {
            var timer = component.GetComponent<Cooltimer>();
            if (timer == null)
            {
                timer = component.gameObject.AddComponent<Cooltimer>();
            }
            timer.cooltime = cooltime;
            timer.onFinished = onFinished;
            return timer;
        }

        private void Update()
        {
            // Counts down by smoothed frame time and clamps at zero, so a zero or negative
            // cooltime fires on the first Update after Set.
            cooltime = Mathf.Max(0, cooltime - Time.smoothDeltaTime);
            if (cooltime <= 0)
            {
                onFinished?.Invoke();
                Destroy(this);
            }
        }
    }

}
