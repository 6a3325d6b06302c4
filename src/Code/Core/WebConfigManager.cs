using Newtonsoft.Json;
using UnityEngine;

namespace Code.Core
{
    public class WebConfig
    {
        public OtherConfig OtherConfig = new OtherConfig();
    }

    public class OtherConfig
    {
        // The beta-test switch: false while purchases are closed.
        public bool CanBuy;
    }

    // The web config the game ships with.
    public class WebConfigManager
    {
        public static readonly WebConfigManager Instance = new WebConfigManager();

        public WebConfig Config = JsonConvert.DeserializeObject<WebConfig>(Resources.Load<TextAsset>("Config/WebConfig").text);
    }
}
