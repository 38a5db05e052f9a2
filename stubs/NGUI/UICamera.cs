// Stand-in for the NGUI event camera: the scene's main camera, driven by mouse; the host says which
// object the pointer is over (hoveredObject), and clicks reach objects as OnClick messages.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ControlScheme { Mouse, Touch, Controller }

    public static ControlScheme currentScheme = ControlScheme.Mouse;
    public static GameObject hoveredObject;

    public static Camera currentCamera {
        get { return Camera.main; }
    }

    public static bool IsHighlighted(GameObject go) {
        return go != null && hoveredObject == go;
    }
}
