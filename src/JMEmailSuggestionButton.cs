/*
 * When OnClick runs, this opens the mail program with a prefilled suggestion whose subject
 * includes the player's current stage.
 */
using UnityEngine;

public class JMEmailSuggestionButton : MonoBehaviour {
	void Start () {
        
	}
	
	void OnClick() {

        Application.OpenURL("mailto:support@studio.example?subject="
           + "全民英雄消消乐-huawei%20-" + UserManager.GetInstance().Stage
           + "%20建议" + "&body="
           + "在冒号之后描述你的建议。谢谢：");
    }
}
