/*
 * Shop panel with a localized VAT label, four gold purchase buttons, and a watch-ad button that
 * grants 50 gold and then blocks itself during a countdown. The countdown lives in remainSecond
 * while the panel exists and is handed to GlobalTimer on destroy, so Init can resume it the next
 * time the panel is built.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class ShopPanel : HidablePanel
{
	public Text timerText;
	public GameObject timerBlocker;
	
	//VAT 표기기능
	public Text txt_Vat;
	
	private int remainSecond;

	public override void Show()
	{
		base.Show();
		// Any language other than English or Japanese falls through to the Korean label.
		if(PlayerData.Language == LanguageType.English)
			txt_Vat.text = "VAT Excluded";
		else if(PlayerData.Language == LanguageType.Japanese)
			txt_Vat.text = "付加価値税別途";
		else
			txt_Vat.text = "부가세 별도";
	}
	
	//광고 타이머
	public void Init()
	{
		if(GlobalTimer.IsTimerOn(TimerID.Shop))
		{
			this.remainSecond = GlobalTimer.GetCurrentRemainSecond(TimerID.Shop);
			// An expired timer clamps to zero and leaves the ad button usable.
			if(remainSecond <= 0)
			{
				remainSecond = 0;
				timerBlocker.SetActive (false);
			}
			else
			{
				timerBlocker.SetActive(true);
				StartCoroutine(AdTimerRoutine());
			}
		}
		else
			timerBlocker.SetActive (false);
	}
	
	public void OnClickShowAd()
	{
		AdSystem.ShowAd(new GiveReward(RewardCallback));
	}

	public void OnClickPurchase(int index)
	{
		// Indexes outside 0 to 3 buy nothing.
		switch(index)
		{
		case 0:
			IAPManager.instance.BuyProductID("bfgold_2000");
			break;
		case 1:
			IAPManager.instance.BuyProductID("bfgold_5000");
			break;
		case 2:
			IAPManager.instance.BuyProductID("bfgold_15000");
			break;
		case 3:
			IAPManager.instance.BuyProductID("bfgold_40000");
			break;
		}
	}	
	
	private void RewardCallback()
	{
		PlayerData.Gold += 50;		
		this.remainSecond = 60;	// 광고보고 바로 타이머 실행
		this.timerBlocker.SetActive(true);
		StartCoroutine(AdTimerRoutine());
	}
	
	
	private IEnumerator AdTimerRoutine()
	{
		// Ticks once per second; the text first updates after one second, and the blocker drops
		// when the count reaches zero.
		while (this.remainSecond > 0)
		{
			yield return new WaitForSeconds(1f);
			remainSecond--;
			RefreshText();
		}
		timerBlocker.SetActive(false);
	}

	private void OnDestroy()
	{
		GlobalTimer.AdTimerStart(TimerID.Shop, this.remainSecond);
	}

	private void RefreshText()
	{
		string result = string.Empty;
		// For example 75 seconds gives 01:15, and 5 seconds gives 00:05.
		int min = this.remainSecond / 60;
		int sec = this.remainSecond % 60;
		if(min < 10)
			result += "0";
		result += min + ":";
		if(sec < 10)
			result += "0";
		result += sec;
		
		this.timerText.text = result;
	}
}
