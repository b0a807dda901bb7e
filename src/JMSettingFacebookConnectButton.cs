/*
 * Shows Invite or Connect on the button, depending on a private connection flag, and plays the
 * shared click sound when the button is pressed.
 */
using UnityEngine;

public class JMSettingFacebookConnectButton : MonoBehaviour {
	public UILabel _buttonLabel;
	private bool _connected = false;
	private UISprite _sprite;
	// Use this for initialization
	void Start () {
		_sprite = GetComponent(typeof(UISprite)) as UISprite;
	}
	
	// Update is called once per frame
	void Update () {
		// The text is rewritten every frame, so anything set elsewhere is overwritten.
		if(_connected)
		{
			_buttonLabel.text = "Invite";
		}
		else
		{
			_buttonLabel.text = "Connect";
		}
	}
	
	void	OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
	}
}
