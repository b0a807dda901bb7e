/*
 * Runs one eight-hour limited offer at a time. CheckLimitOffer turns a stage number into an offer
 * index, and EnalbeOfferWithIndex stamps the start time and index into PlayerPrefs, which Start
 * reads back on launch. Each frame Update measures the seconds since that start and shows the icon
 * with a countdown while under OFFER_LAST_TIME, hiding it after. GetOfferNums derives the offer's
 * contents from the index.
 */
using UnityEngine;

public class LimitTimeProductManager : MonoBehaviour {

    public UnityEngine.GameObject iconObj;

    public UILabel timeLabel;

    public const string LIMIT_OFFER_RECORD_TYPE = "LimitOfferRecordType";
    public const string LIMIT_OFFER_RECORD_TIME = "LimitOfferRecordTime";

    private static LimitTimeProductManager _instance;

    private System.DateTime offerStartTime;

    private int offerIndex;

    /// <summary>
    /// Stage i of this list unlocks offer index i + 1, e.g. stage 10 gives 1 and stage 290 gives
    /// 16.
    /// </summary>
    private int[] offerTriggerLevel = new int[] { 10, 18, 26, 39, 52, 78, 91, 114,137,160,183,206,229,242,265,290 };

    private bool offerNotified;

    public bool OfferNotifyed
    {
        get
        {
            return offerNotified;
        }
        set
        {
            offerNotified = value;
        }
    }

    // Use this for initialization
	void Start () {

        _instance = this;
        offerNotified = false;
        
        string sts = PlayerPrefs.GetString(LIMIT_OFFER_RECORD_TIME, string.Empty);
        if (sts.Equals(string.Empty))
        {
            offerStartTime = new System.DateTime(2000, 1, 1);
        }
        else
        {
            offerStartTime = System.DateTime.Parse(sts);
        }

        // Index 1 is used when none has been stored.
        offerIndex = PlayerPrefs.GetInt(LIMIT_OFFER_RECORD_TYPE, 1);
    }


    public void  EnalbeOfferWithIndex(int iii)
    {
        offerStartTime = System.DateTime.Now;
        offerIndex = iii;

        PlayerPrefs.SetString(LIMIT_OFFER_RECORD_TIME, offerStartTime.ToString());
        PlayerPrefs.SetInt(LIMIT_OFFER_RECORD_TYPE, offerIndex);
        PlayerPrefs.Save();

        offerNotified = false;

    }

    /// <summary>
    /// Pushes the start back to year 2000 so the next Update finds the offer expired; the index is
    /// kept.
    /// </summary>
    public void DisalbeCurrentOffer()
    {
        offerStartTime = new System.DateTime (2000, 1, 1);

        PlayerPrefs.SetString(LIMIT_OFFER_RECORD_TIME, offerStartTime.ToString());
        PlayerPrefs.SetInt(LIMIT_OFFER_RECORD_TYPE, offerIndex);
        PlayerPrefs.Save();

        offerNotified = false;

    }

    public bool IsOfferEnable()
    {
        return offerValid;
    }

    public static LimitTimeProductManager GetInstance()
    {
        return _instance;
    }

    /// <summary>
    /// 28800 seconds, i.e. eight hours.
    /// </summary>
    public const int OFFER_LAST_TIME = 3600 * 8;

    private bool offerValid;

    private double _offerTimeLeft;

    /// <summary>
    /// Splits the seconds left, e.g. 9000 becomes 02:30:00; the value is only refreshed while the
    /// offer is valid.
    /// </summary>
    public string GetTimeLeftString()
    {
        int h = (int)(_offerTimeLeft / 3600);
        int m = (int)(_offerTimeLeft / 60 % 60);
        int s = (int)(_offerTimeLeft % 60);

        return h.ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
    }

	// Update is called once per frame
	void Update () {

        System.DateTime now = System.DateTime.Now;
        // Elapsed seconds, not minutes; a start time in the future also counts as valid.
        double offerMins = now.Subtract(offerStartTime).TotalSeconds;

        if (offerMins >= OFFER_LAST_TIME)
        {
            offerValid = false;
        }
        else
        {
            offerValid = true;
            _offerTimeLeft = OFFER_LAST_TIME - offerMins;
        }

        if (offerValid)
        {
            iconObj.SetActive(true);
            timeLabel.text = GetTimeLeftString();
        }
        else
        {
            iconObj.SetActive(false);
        }

	}

    // get offer for each index
    public void GetOfferNums(out int n1, out int n2, out int n3, out int n4, out int n5, out int n6, out int n7)
    {
        // All values grow with offerIndex using integer division, e.g. index 3 gives 18, 350, 4,
        // 4, 2, 1 and 3.
        n1 = n2 = n3 = n4 = n5 = n6 = n7 = 0;

        n1 = 15 + offerIndex;
        // cost
        n2 = 200 + offerIndex * 50;

        // boot packages
        n3 = 1 + offerIndex;
        n4 = 3 + offerIndex / 3;
        n5 = 2 + offerIndex / 4;
        n6 = 1 + offerIndex / 5;
		n7 = 2 + offerIndex / 3;

    }

    public void CheckLimitOffer(int stage)
    {
        // A stage not in the list leaves the current offer untouched.
        for (int i = 0; i < offerTriggerLevel.Length; i++ )
        {
            if (stage == offerTriggerLevel[i])
            {
                EnalbeOfferWithIndex(i + 1);
                return;
            }
        }
    }
}
