// The managers that are scene objects.
using UnityEngine;

namespace Start
{
    public static partial class SceneBuilder
    {
        static void BuildServices(GameObject managers)
        {
            // shop: daily bonus, limited offer (its icon on the map's top bar), share, rewards, Game Center
            managers.AddComponent<DailyBonusManager>();
            LimitTimeProductManager offer = managers.AddComponent<LimitTimeProductManager>();
            offer.iconObj = managers.transform.parent.Find("Camera/MainView/Top/LimitOffer").gameObject;
            offer.timeLabel = offer.iconObj.transform.Find("Time").GetComponent<UILabel>();
            managers.AddComponent<ShareManager>();
            managers.AddComponent<UserRewardManager>();
            managers.AddComponent<GameCenterConnection>();
        }
    }
}
