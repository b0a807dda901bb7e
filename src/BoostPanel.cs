/*
 * Holds four paid boost toggles, all on at first, and their prices. SwitchClick components call
 * NotifySwitchClick with an index, which flips one flag and calls UpdateSwitchStatus to swap each
 * switch sprite and rewrite the total price label. Other code reads the flags and TotalPrice
 * through the static instance.
 */
using UnityEngine;

public class BoostPanel : MonoBehaviour {

    private static BoostPanel _instnace;

    private bool _scoreFactorSelected = true;

    private bool _10SecondsSelected = true;

    private bool _brushSelected = true;

    private bool _bombSelected = true;

    public UISprite switch1;
    public UISprite switch2;
    public UISprite switch3;
    public UISprite switch4;

    /// <summary>
    /// With all four on the total is 700; turning off index 2 leaves 500.
    /// </summary>
    private int price1 = 200;
    private int price2 = 200;
    private int price3 = 150;
    private int price4 = 150;

    public UILabel totalPriceLabel;

	// Use this for initialization
	void Start () {
        _instnace = this;

        UpdateSwitchStatus();

	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// Returns null until Start has run.
    /// </summary>
    public static BoostPanel GetInstance()
    {
        return _instnace;
    }

    /// <summary>
    /// Sums the prices of the boosts that are on, recomputed on each read; 0 when none are.
    /// </summary>
    public int TotalPrice
    {
        get
        {
            int result = 0;

            if (_scoreFactorSelected)
            {
                result += price1;
            }

            if (_10SecondsSelected)
            {
                result += price2;
            }

            if (_brushSelected)
            {
                result += price3;
            }

            if (_bombSelected)
            {
                result += price4;
            }

            return result;
        }
    }

    public bool ScoreFactorSelected
    {
        get { return _scoreFactorSelected; }
    }

    public bool MoreSecondsSelected
    {
        get { return _10SecondsSelected; }
    }

    public bool BrushSelected
    {
        get { return _brushSelected; }
    }

    public bool BombSelected
    {
        get { return _bombSelected; }
    }

    /// <summary>
    /// Indexes outside 1 to 4 flip nothing but still refresh the display and play the sound effect.
    /// </summary>
    public void NotifySwitchClick(int index)
    {
        switch(index)
        {
            case 1:
                _scoreFactorSelected = !_scoreFactorSelected;
                break;

            case 2:
                _10SecondsSelected = !_10SecondsSelected;
                break;

            case 3:
                _brushSelected = !_brushSelected;
                break;

            case 4:
                _bombSelected = !_bombSelected;
                break;

            default:
                break;
        }

        UpdateSwitchStatus();

        MusicManager.GetInstance().PlaySE(19, 2, 1);
    }

    /// <summary>
    /// Also called from Start, so the sprites and the 700 total match the defaults before any
    /// click.
    /// </summary>
    private void UpdateSwitchStatus()
    {
        if (_scoreFactorSelected)
        {
            switch1.spriteName = "switchOn";
        }
        else
        {
            switch1.spriteName = "switchOff";
        }

        if (_10SecondsSelected)
        {
            switch2.spriteName = "switchOn";
        }
        else
        {
            switch2.spriteName = "switchOff";
        }

        if (_brushSelected)
        {
            switch3.spriteName = "switchOn";
        }
        else
        {
            switch3.spriteName = "switchOff";
        }

        if (_bombSelected)
        {
            switch4.spriteName = "switchOn";
        }
        else
        {
            switch4.spriteName = "switchOff";
        }

        // MarkAsChanged makes NGUI redraw each widget with its new sprite.
        switch1.MarkAsChanged();
        switch2.MarkAsChanged();
        switch3.MarkAsChanged();
        switch4.MarkAsChanged();

        totalPriceLabel.text = TotalPrice.ToString();
    }

    
}
