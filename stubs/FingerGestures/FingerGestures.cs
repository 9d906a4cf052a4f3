// Stand-in for FingerGestures (touch gesture library): the drag recognizer's event, raised by the
// host with the drag's movement.
using UnityEngine;

public delegate void GestureEventHandler<T>(T gesture);

public class FingerGestures : MonoBehaviour
{
	public enum SwipeDirection
	{
		Right,
		Left,
		Up,
		Down
	}
}

public class DragGesture
{
	public DragGesture(Vector2 deltaMove) { DeltaMove = deltaMove; }

	public Vector2 DeltaMove { get; private set; }
}

public class DragRecognizer : MonoBehaviour
{
	public event GestureEventHandler<DragGesture> OnGesture;

	/// <summary>
	/// Called by the host for each drag it feeds.
	/// </summary>
	public void Raise(DragGesture gesture)
	{
		if (OnGesture != null)
			OnGesture(gesture);
	}
}
