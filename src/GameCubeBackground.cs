using UnityEngine;

/// <summary>
/// A background board cell. While hammer mode is on, the first tap aims the hammer at this cell and
/// a second tap on the same cell uses it.
/// </summary>
public class GameCubeBackground : MonoBehaviour
{
	
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
    private int _xCo;
    private int _yCo;
    
    private void OnPress(bool press)
    {
       
        
        // Cells are 80 units square. Rows come from y and columns from x, so _xCo is the row.
        _xCo = (int)(transform.localPosition.y / 80);
        _yCo = (int)(transform.localPosition.x / 80);
        // Wall cells cannot be hit with the hammer.
        if (StageManager.GetInstance().BackgroundBlockWall(_xCo,_yCo))
        {
            return;
        }
        if (GameEngine.GetInstance().ChuiMode)
        {
            if (press == true)
            {
                if (GameEngine.GetInstance().ChuiX == _xCo && GameEngine.GetInstance().ChuiY == _yCo)
                {
                    DestroyByChui();
                    GameEngine.GetInstance().ChuiMode = false;
                }
                else
                {
                    // Offset by half a cell so the hammer icon sits at the cell's corner.
                    ChuiScript.GetInstance().transform.localPosition = new Vector3(transform.localPosition.x+40,transform.localPosition.y+40,-2);
                    GameEngine.GetInstance().ChuiX = _xCo;
                    GameEngine.GetInstance().ChuiY = _yCo;
                
                }
               
            }
        }
        
    }

    private void DestroyByChui()
    {
        // The cost is deducted here, before the destroy is sent to the engine.
        UserManager.GetInstance().UseCorns(UserManager.GetInstance().CHUI_COST_CORNS);
        MusicManager.GetInstance().PlaySE(3, 100, 1);
        GameEngine.GetInstance().NotifyCubeDestroyed(_xCo, _yCo, this.gameObject, _xCo, _yCo, true);
    }

}
