/*
 * A button whose enabled state is its collider. Disabling the collider stops hover and press
 * reactions and tints the tween target with disabledColor; enabling it restores the default color.
 */
using UnityEngine;

/// <summary>
/// Button that can be pressed and triggers events.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button")]
public class UIButton : UIButtonColor
{
	public Color disabledColor = Color.grey;

	protected override void OnEnable ()
	{
		// A button that is disabled when it becomes active shows disabledColor at once instead of
		// fading to it.
		if (isEnabled) base.OnEnable();
		else UpdateColor(false, true);
	}

	public override void OnHover (bool isOver) { if (isEnabled) base.OnHover(isOver); }
	public override void OnPress (bool isPressed) { if (isEnabled) base.OnPress(isPressed); }

	public bool isEnabled
	{
		get
		{
			Collider col = GetComponent<Collider>();
			// Without a collider the button always reads as disabled, and setting the value does
			// nothing.
			return col && col.enabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (!col) return;

			if (col.enabled != value)
			{
				col.enabled = value;
				UpdateColor(value, false);
			}
		}
	}

	public void UpdateColor (bool shouldBeEnabled, bool immediate)
	{
		if (tweenTarget)
		{
			// Init runs first if it has not run yet, so the base setup is done before a color is
			// chosen.
			if (!mStarted)
			{
				mStarted = true;
				Init();
			}

			Color c = shouldBeEnabled ? defaultColor : disabledColor;
			TweenColor tc = TweenColor.Begin(tweenTarget, 0.15f, c);
			// For an immediate change the final color is set directly and the tween is switched
			// off, skipping the 0.15 second fade.
			if (immediate) { tc.color = c; tc.enabled = false; }
		}
	}
}
