/*
 * When OnClick runs, this opens the mail program with a prefilled bug report whose subject
 * includes the current stage.
 */
using UnityEngine;

public class JMEmailReportBugButton : MonoBehaviour {
	void Start () {
        
	}
	
	void OnClick() {

        // Each %20 becomes a space in the subject, and &body= starts the message text.
        Application.OpenURL("mailto:support@studio.example?subject="
           + "全民英雄消消乐-huawei%20-" + UserManager.GetInstance().Stage
           + "%20报告Bug" + "&body="
           + "在冒号之后描述你遇到的Bug：");
    }
}
