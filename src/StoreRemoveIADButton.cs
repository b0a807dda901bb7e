using UnityEngine;

public class StoreRemoveIADButton : MonoBehaviour
{
	private void OnClick()
	{
		MusicManager.GetInstance().PlayButtonClickSound();
		// Only one purchase request is handled at a time. A second tap just shows a warning.
		if (IAPConnection.GetInstance().Purchasing)
		{
			MessageWindow.GetInstance().ShowWarning("正在处理上一次购买请求，请稍候！");
			return;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
