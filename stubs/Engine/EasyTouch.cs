// Stand-in for EasyTouch: the static touch events, raised by the host (or a test) with a Gesture whose
// pickObject is the object under the finger.
using UnityEngine;

public class Gesture
{
    public GameObject pickObject;
    public Vector2 position;
    public EasyTouch.SwipeType swipe;

    /// <summary>The touch's screen position as a world point at depth z (the cameras here map one to one).</summary>
    public Vector3 GetTouchToWordlPoint(float z) { return new Vector3(position.x, position.y, z); }
}

public class EasyTouch : MonoBehaviour
{
    public enum SwipeType { None }
    public delegate void TouchHandler(Gesture gesture);

    public static event TouchHandler On_SimpleTap, On_DoubleTap, On_LongTap, On_DragStart, On_Drag, On_DragEnd;

    public static void RaiseSimpleTap(Gesture g) { On_SimpleTap?.Invoke(g); }
    public static void RaiseDoubleTap(Gesture g) { On_DoubleTap?.Invoke(g); }
    public static void RaiseLongTap(Gesture g) { On_LongTap?.Invoke(g); }
    public static void RaiseDragStart(Gesture g) { On_DragStart?.Invoke(g); }
    public static void RaiseDrag(Gesture g) { On_Drag?.Invoke(g); }
    public static void RaiseDragEnd(Gesture g) { On_DragEnd?.Invoke(g); }
}
