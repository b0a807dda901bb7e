using UnityEngine;

public class ChooseBoostButton : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    void OnClick()
    {
        // Opens view 6, the same view that BoostViewButton opens.
        UIManager.GetInstance().ShowView(6);
    }
}
