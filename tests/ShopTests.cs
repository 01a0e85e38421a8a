/*
 * Checks buying coins: a refused billing attempt that redraws the shop, and
 * IAPTools.OnBillingResult crediting playerMoney from success strings for both channels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
	[Fact]
	public void BillingRefusesAndTheShopShowsAgain()
	{
		Game.Start();
		string shop = Game.Do("登录", "快速注册", "充值中心");
		Assert.Equal(6, shop.Split('\n').Count(line => line.StartsWith("[Button] 购买金币")));
		Assert.Contains("[Label] 首次充值，奖励1.8倍充值金额", shop);
		Assert.Contains("[Button] 购买金币1000", Game.Do("购买金币1000"));
		// The refusal is logged, and it leaves no playerMoney key.
		Assert.Contains("failed reason ", Game.output.ToString());
		Assert.False(PlayerPrefs.HasKey("playerMoney"));
		Assert.Contains("[Button] 充值中心", Game.Do("返回"));
	}

	[Fact]
	public void PaidAnswersCreditCoinsForBothChannels()
	{
		Game.Start();
		IAPTools iapTools = Game.Find<IAPTools>("IAPObj");
		ConnectMenu.isAskBuyCoinDialog = MultiplayerChat.isAskBuyCoinDialog = true;
		// The first pay code credits 1800 and clears both dialog flags; the second pay code adds
		// 3000, for 4800.
		iapTools.OnBillingResult("1,OrderID:7,Paycode:" + iapTools.MM_PayCode[0] + ",tradeID:9");
		Assert.Equal(1800, PlayerPrefs.GetInt("playerMoney"));
		Assert.False(ConnectMenu.isAskBuyCoinDialog || MultiplayerChat.isAskBuyCoinDialog);
		iapTools.OnBillingResult("1,Paycode:" + iapTools.MM_PayCode[1]);
		Assert.Equal(4800, PlayerPrefs.GetInt("playerMoney"));
		// On this channel a bare "1" credits the item chosen by nowBuyItemOrder, which adds 6000
		// here; finally resets the channel to QD_MM for the later tests.
		IAPTools.quDaoID = IAPTools.QD_HUAWEI;
		IAPTools.nowBuyItemOrder = 2;
		try{
			iapTools.OnBillingResult("1");
		}finally{
			IAPTools.quDaoID = IAPTools.QD_MM;
		}
		Assert.Equal(10800, PlayerPrefs.GetInt("playerMoney"));
	}
}
