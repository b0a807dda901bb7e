using UnityEngine;

/// <summary>
/// Darkens the child "Background" sprite to 0.7 grey while pressed. On release it sets pure white,
/// not _orignalColor.
/// </summary>
public class UIButtonSplash : MonoBehaviour
{
	private void Start()
	{
		this._splash = false;
		this._sprite = (base.transform.Find("Background").GetComponent(typeof(UISprite)) as UISprite);
		this._orignalColor = this._sprite.color;
	}

	private void Update()
	{
		if (this._splash)
		{
		}
	}

	private void OnPress(bool pressed)
	{
		if (pressed)
		{
			this._splash = true;
			this._splashIndex = 0;
		}
		if (pressed)
		{
			this._sprite.color = new Color(0.7f, 0.7f, 0.7f, 1f);
			return;
		}
		this._sprite.color = new Color(1f, 1f, 1f, 1f);
	}

	private bool _splash;

	private const int SPLASH_FRAME = 60;

	private int _splashIndex;

	private UISprite _sprite;

	private Color _orignalColor;
}
