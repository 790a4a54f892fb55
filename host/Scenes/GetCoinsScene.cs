using UnityEngine;

namespace Host
{
	/// <summary>
	/// Coin packs through billing and free coins through the ad network's offers.
	/// </summary>
	public static class GetCoinsScene
	{
		public static void Build()
		{
			GameObject ui = SceneKit.Obj("GetCoins");
			SceneKit.Add<GetCoinsManager>(ui);
			ButtonManager buttons = SceneKit.Add<ButtonManager>(ui);
			buttons.totalCoins = SceneKit.Text("Credits", ui);
			for (int i = 1; i <= 5; i++)
				SceneKit.Control<UIButton>("Pack" + i, ui, buttons, "BuyPack" + i);
			SceneKit.Control<UIButton>("FreeCoins", ui, buttons, "GetFreeCoins");
		}
	}
}
