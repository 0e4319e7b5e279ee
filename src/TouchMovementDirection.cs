/// <summary>
/// shared enum for the way to moving the touch based controller.  
/// currently, it can move left or right.
/// </summary>
public enum TouchMovementDirection {
	/// <summary>
	/// First member, so zero and default values mean no movement.
	/// </summary>
	None,
	Left,
	Right
}
