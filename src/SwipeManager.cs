using UnityEngine;

/// <summary>
/// A swipe is mouse button 0 pressed, moved past minSwipeDistance and released; a touch arrives
/// as the mouse. Its direction is the nearest CardinalDirection, and every caller in the frame of
/// the release reads it, whichever asks first.
/// </summary>
public class SwipeManager : MonoBehaviour
{
	public static float minSwipeDistance = 50f;

	static Vector2 pressPosition;
	static Vector2 swipeDirection;
	static int checkedFrame = -1;
	static bool swiped;

	void Update()
	{
		// Keeps the press position even in frames when no script asks for a swipe.
		Detect();
	}

	static void Detect()
	{
		if (checkedFrame == Time.frameCount)
		{
			return;
		}
		checkedFrame = Time.frameCount;
		swiped = false;
		if (Input.GetMouseButtonDown(0))
		{
			pressPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp(0))
		{
			Vector2 delta = (Vector2)Input.mousePosition - pressPosition;
			if (delta.magnitude >= minSwipeDistance)
			{
				swiped = true;
				swipeDirection = Nearest(delta.normalized);
			}
		}
	}

	static Vector2 Nearest(Vector2 direction)
	{
		Vector2[] all = { CardinalDirection.Up, CardinalDirection.Down, CardinalDirection.Left, CardinalDirection.Right,
			CardinalDirection.UpLeft, CardinalDirection.UpRight, CardinalDirection.DownLeft, CardinalDirection.DownRight };
		Vector2 best = all[0];
		foreach (Vector2 d in all)
		{
			if (Vector2.Dot(direction, d.normalized) > Vector2.Dot(direction, best.normalized))
			{
				best = d;
			}
		}
		return best;
	}

	static bool IsSwiping(Vector2 direction)
	{
		Detect();
		return swiped && swipeDirection.x == direction.x && swipeDirection.y == direction.y;
	}

	public static bool IsSwipingUp() { return IsSwiping(CardinalDirection.Up); }
	public static bool IsSwipingDown() { return IsSwiping(CardinalDirection.Down); }
	public static bool IsSwipingLeft() { return IsSwiping(CardinalDirection.Left); }
	public static bool IsSwipingRight() { return IsSwiping(CardinalDirection.Right); }
	public static bool IsSwipingUpLeft() { return IsSwiping(CardinalDirection.UpLeft); }
	public static bool IsSwipingUpRight() { return IsSwiping(CardinalDirection.UpRight); }
	public static bool IsSwipingDownLeft() { return IsSwiping(CardinalDirection.DownLeft); }
	public static bool IsSwipingDownRight() { return IsSwiping(CardinalDirection.DownRight); }
}
