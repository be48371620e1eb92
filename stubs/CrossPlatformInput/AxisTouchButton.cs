// Plain stand-in for Standard Assets' CrossPlatformInput AxisTouchButton: a touch button that pushes its axis
// while held and returns it to centre on release.
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class AxisTouchButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public float axisValue = 1;
        public float value;

        public void OnPointerDown(PointerEventData data) { value = axisValue; }
        public void OnPointerUp(PointerEventData data) { value = 0; }
    }
}
