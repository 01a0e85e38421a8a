/*
 * Runs in-app coin purchases over one of two sales channels, chosen by the static quDaoID. buyItem
 * picks a pay code from the active channel's array and hands it to BuyTools, naming
 * OnBillingResult as the callback method. OnBillingResult parses the reply and routes it to
 * doBuySuccessful or doBuyFailed. Success adds coins to WhoKilledWho.playerMoney and the
 * "playerMoney" PlayerPrefs key, and both outcomes clear purchase-dialog state on ConnectMenu and
 * MultiplayerChat. The static isReceiveCallBack and isBuySuccessful flags hold the last result for
 * other code to poll.
 */
using UnityEngine;
using System;

public class IAPTools : MonoBehaviour {
	
	public string   appMMID =  "YOUR_MM_APP_ID"; 
	public string   appMMKey = "YOUR_MM_APP_KEY"; 
	
	public static bool isNoIAPVersion = true;
	public const byte QD_MM = 0;
	public const byte QD_HUAWEI = 1;
	/// <summary>
	/// Every purchase and callback switches on this value; any value other than the two channel
	/// constants makes buyItem send nothing and OnBillingResult ignore replies.
	/// </summary>
	public static byte quDaoID = QD_MM;
	
	public const byte MM_COIN1 = 0;
	public const byte MM_COIN2 = 1;
	
	public const byte HUAWEI_COIN1 = 0;
	public const byte HUAWEI_COIN2 = 1;
	
	/// <summary>
	/// Entries are indexed by the order byte passed to buyItem, and doBuySuccessful compares
	/// against entries 0 to 5 in turn.
	/// </summary>
	public string[] MM_PayCode;
		
	public string[] HUAWEI_PayCode;
	
	
	/// <summary>
	/// The channel that replies with only a success flag uses this saved order to look its pay code
	/// up again.
	/// </summary>
	public static byte nowBuyItemOrder = 0;
	
	public static bool isInitSellChannel = false;
	public static bool isReceiveCallBack = false;
	public static bool isBuySuccessful = false;
	
	private float startBuyTime = 0;
	private float initTime = 0;
	void Start () 
	{
		
		if(isNoIAPVersion)
		{
			initSellChannel();
		}
		
		initTime = Time.time;
		// Keeps this object, and with it OnBillingResult, alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	void Update () 
	{
	}
	
	
	/// <summary>
	/// Credits coins for the given pay code. The first purchase, tracked by the "playerFirstBuy"
	/// key, multiplies the amount by 1.8: a first buy of the code at index 1 adds 3000 × 1.8
	/// truncated to int, while later buys add 3000. The balance is reloaded from PlayerPrefs before
	/// adding, so the stored value, not the in-memory one, is the base.
	/// </summary>
	public void doBuySuccessful(string paycode)
	{
		MultiplayerChat.isNowGetResponse = true;
		MultiplayerChat.isBuyCoinSuccess = true;
		
		float playerPrime = 1f;
		if(PlayerPrefs.GetInt("playerFirstBuy", 0)==0)
		{
			playerPrime = 1.8f;
			PlayerPrefs.SetInt("playerFirstBuy", 1);
			PlayerPrefs.Save();
		}
		if(paycode.Equals(MM_PayCode[0]))
		{
			if(PlayerPrefs.HasKey("playerMoney"))
			{
				WhoKilledWho.playerMoney = PlayerPrefs.GetInt("playerMoney");
			}else
			{
				WhoKilledWho.playerMoney = 0;
				PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
			}
			WhoKilledWho.playerMoney+= (int)(1000*playerPrime);
			PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
		}else if(paycode.Equals(MM_PayCode[1]))
		{
			if(PlayerPrefs.HasKey("playerMoney"))
			{
				WhoKilledWho.playerMoney = PlayerPrefs.GetInt("playerMoney");
			}else
			{
				WhoKilledWho.playerMoney = 0;
				PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
			}
			WhoKilledWho.playerMoney+= (int)(3000*playerPrime);
			PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
		}else if(paycode.Equals(MM_PayCode[2]))
		{
			if(PlayerPrefs.HasKey("playerMoney"))
			{
				WhoKilledWho.playerMoney = PlayerPrefs.GetInt("playerMoney");
			}else
			{
				WhoKilledWho.playerMoney = 0;
				PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
			}
			WhoKilledWho.playerMoney+= (int)(6000*playerPrime);
			PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
		}else if(paycode.Equals(MM_PayCode[3]))
		{
			if(PlayerPrefs.HasKey("playerMoney"))
			{
				WhoKilledWho.playerMoney = PlayerPrefs.GetInt("playerMoney");
			}else
			{
				WhoKilledWho.playerMoney = 0;
				PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
			}
			WhoKilledWho.playerMoney+= (int)(12000*playerPrime);
			PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
		}else if(paycode.Equals(MM_PayCode[4]))
		{
			if(PlayerPrefs.HasKey("playerMoney"))
			{
				WhoKilledWho.playerMoney = PlayerPrefs.GetInt("playerMoney");
			}else
			{
				WhoKilledWho.playerMoney = 0;
				PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
			}
			WhoKilledWho.playerMoney+= (int)(20000*playerPrime);
			PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
		}else if(paycode.Equals(MM_PayCode[5]))
		{
			if(PlayerPrefs.HasKey("playerMoney"))
			{
				WhoKilledWho.playerMoney = PlayerPrefs.GetInt("playerMoney");
			}else
			{
				WhoKilledWho.playerMoney = 0;
				PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
			}
			WhoKilledWho.playerMoney+= (int)(25000*playerPrime);
			PlayerPrefs.SetInt("playerMoney", WhoKilledWho.playerMoney);
		}
		ConnectMenu.isAskBuyCoinDialog = false;
		ConnectMenu.nowBuyCoinIndex = -1;
		ConnectMenu.nowBuyCoinNum = 0;
		
		MultiplayerChat.isAskBuyCoinDialog = false;
		
	}
	
	/// <summary>
	/// Closes both purchase dialogs and clears the pending index and count. isNowGetResponse tells
	/// MultiplayerChat that a reply arrived, and isBuyCoinSuccess marks it as failed.
	/// </summary>
	public void doBuyFailed()
	{
		ConnectMenu.isAskBuyCoinDialog = false;
		ConnectMenu.nowBuyCoinIndex = -1;
		ConnectMenu.nowBuyCoinNum = 0;
		
		MultiplayerChat.isAskBuyCoinDialog = false;
		MultiplayerChat.nowBuyCoinIndex = -1;
		MultiplayerChat.nowBuyCoinNum = 0;
		MultiplayerChat.isNowGetResponse = true;
		MultiplayerChat.isBuyCoinSuccess = false;
		
	}
	
	/// <summary>
	/// The static isInitSellChannel guard lets the switch run only once, however many instances or
	/// purchases call this.
	/// </summary>
	public void initSellChannel()
	{
		if(isInitSellChannel)
		{
			return;
		}
		isInitSellChannel = true;
		switch (quDaoID) {
			case QD_MM:
				print("init mm channel");
				break;
			
			case QD_HUAWEI:
				break;
			
		}
	}
	
	public void OnBillingResult(string message)
	{
		switch (quDaoID) {
			case QD_HUAWEI:
				isReceiveCallBack = true;
				// This channel succeeds only when the whole trimmed reply is exactly "1", and it
				// credits MM_PayCode at the order saved by buyItem.
				if(message.Trim().Equals("1"))
				{
					print("huawei dosuccess");
					doBuySuccessful(MM_PayCode[nowBuyItemOrder]);
					isBuySuccessful = true;
				}else
				{
					//fail
					doBuyFailed();
					isBuySuccessful = false;
				}
				break;
			
			case QD_MM:
				// MM replies count as success when the trimmed text starts with "1". The
				// comma-separated parts are key:value pairs, so "1,Paycode:P01,OrderID:77" yields
				// paycode "P01" and orderID "77". For each part, only the text between the first
				// and second colon is kept.
				bool isSuccessful = message.Trim().StartsWith("1");
				isReceiveCallBack = true;
				if(isSuccessful)
				{
					String[] parts = message.Split(',');
			        String leftday = string.Empty;
					String orderID = string.Empty;
					String paycode = string.Empty;
					String tradeID = string.Empty;
					String ordertype = string.Empty;

			        for(int i = 0;i < parts.Length;i++){
						if(parts[i].Contains("leftday")){
							leftday = parts[i].Split(':')[1];
						}else if(parts[i].Contains("OrderID")){
							orderID = parts[i].Split(':')[1];
						}else if(parts[i].Contains("Paycode")){
							paycode = parts[i].Split(':')[1];
						}else if(parts[i].Contains("tradeID")){
							tradeID = parts[i].Split(':')[1];
						}else if(parts[i].Contains("ORDERTYPE")){
							ordertype = parts[i].Split(':')[1];
						}
					}
					print("leftday "+leftday);
					print("orderID "+orderID);
					print("paycode "+paycode);
					print("tradeID "+tradeID);
					print("ordertype "+ordertype);
					isBuySuccessful = true;
					doBuySuccessful(paycode);
				}else
				{
					print("failed reason "+message.Trim());
					isBuySuccessful = false;
					doBuyFailed();
				}
				break;
			
		}
	}
	
	/// <summary>
	/// Starts a one-unit purchase. It records the order and clears isReceiveCallBack so pollers can
	/// wait for the new reply, then passes the trimmed pay code with "IAPObj" and "OnBillingResult"
	/// as the object and method names.
	/// </summary>
	public void buyItem(byte iapOrder)
	{
		initSellChannel();
		nowBuyItemOrder = iapOrder;
		isReceiveCallBack = false;
		startBuyTime = Time.time;
		
		switch (quDaoID)
		{
			
			case QD_MM:
				BuyTools.Instance.DoMMBilling(MM_PayCode[iapOrder].Trim(), 1, "IAPObj", "OnBillingResult");
				break;

			case QD_HUAWEI:
				BuyTools.Instance.DoMMBilling(HUAWEI_PayCode[iapOrder].Trim(), 1, "IAPObj", "OnBillingResult");
				break;
			default:
				break;
		}

	}
	
	/// <summary>
	/// Same as the one-unit overload, except that itemNum is forwarded as the count.
	/// </summary>
	public void buyItem(byte iapOrder, int itemNum)
	{
		initSellChannel();
		nowBuyItemOrder = iapOrder;
		isReceiveCallBack = false;
		startBuyTime = Time.time;
		
		switch (quDaoID)
		{
			
			case QD_MM:
				BuyTools.Instance.DoMMBilling(MM_PayCode[iapOrder].Trim(), itemNum, "IAPObj", "OnBillingResult");
				break;

			case QD_HUAWEI:
				BuyTools.Instance.DoMMBilling(HUAWEI_PayCode[iapOrder].Trim(), itemNum, "IAPObj", "OnBillingResult");
				break;
			default:
				break;
		}

	}
}
