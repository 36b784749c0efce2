// Stand-in for two Standard Assets parts: the colour-correction image effect (a renderer effect,
// here a plain component that is switched on and off) and the on-screen joystick, whose two
// virtual axes the host pushes.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ColorCorrectionCurves : MonoBehaviour { }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public class VirtualAxis
        {
            float value;
            public void Update(float value) { this.value = value; }
            public float GetValue { get { return value; } }
            public float GetValueRaw { get { return value; } }
        }
    }

    public class Joystick : MonoBehaviour
    {
        public CrossPlatformInputManager.VirtualAxis m_HorizontalVirtualAxis = new CrossPlatformInputManager.VirtualAxis();
        public CrossPlatformInputManager.VirtualAxis m_VerticalVirtualAxis = new CrossPlatformInputManager.VirtualAxis();
    }
}
