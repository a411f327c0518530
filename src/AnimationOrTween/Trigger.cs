namespace AnimationOrTween
{
	/// <summary>
	/// Animations can be played on triggers such as OnClick, OnHover, OnPress, and so on.
	/// </summary>

	public enum Trigger
	{
		OnClick,     // When the mouse clicks on something
		OnHover,     // When the mouse hovers over the widget
		OnPress,     // When the mouse is pressed / released
		OnHoverTrue, // When a mouse hovers over the widget, and continues to hover over it
		OnHoverFalse,// When a mouse hovers away from widget, after having done OnHoverTrue
		OnPressTrue, // When a mouse is pressed down, and when held down and continuously pressed, but not after it's been released
		OnPressFalse,// When a mouse is released after having pressed down on the widget
		OnActivate,  // When a widget becomes enabled
		/// <summary>
		/// These True and False variants split activate and select by state, as OnHoverTrue and
		/// OnHoverFalse do for hover.
		/// </summary>
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
