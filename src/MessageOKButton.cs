using System;
using System.Diagnostics;
using UnityEngine;

public class MessageOKButton : MonoBehaviour
{
    private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		MessageWindow.GetInstance().Hide();
		// Type is read after Hide(), so Hide() must leave Type unchanged for the switch to act on
		// this message.
		int type = MessageWindow.GetInstance().Type;
		switch (type)
		{
			case 1:
				UIManager.GetInstance().ShowView(2);
				break;
			case 2:
				UIManager.GetInstance().ShowView(5);
				break;
			default:
				switch (type)
				{
					case 5:
						MessageWindow.GetInstance().PurchaseDiamonds();
						break;
					case 6:
						Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=616727645");
						break;
					// Quit alone may not end the process on every platform, so the process is also
					// killed.
					case 8:
						Application.Quit();
                        Process.GetCurrentProcess().Kill();
						break;
					case 9:
						MessageWindow.GetInstance().ClosePauseWindow();
						GameEngine.GetInstance().ShowLoseDialog();
						break;
					// Type 10, like any unlisted type, only closes the box.
					case 10:
						break;
				}
				break;
		}
	}
}
