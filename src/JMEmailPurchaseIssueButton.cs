/*
 * When OnClick runs, this opens the mail program with a purchase-problem message whose subject
 * includes the current stage.
 */
using UnityEngine;

public class JMEmailPurchaseIssueButton : MonoBehaviour {
	void Start () {
        
	}
	
	void OnClick() {
        Application.OpenURL("mailto:support@studio.example?subject="
           + "全民英雄消消乐-huawei%20-" + UserManager.GetInstance().Stage
           + "%20购买错误" + "&body="
           + "在冒号之后描述你遇到的购买问题：");
    }
}
