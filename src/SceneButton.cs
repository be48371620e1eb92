/*
 * Drives one card in the map-selection carousel. LoadData fills the card from a scene record and
 * shows its locked or unlocked state, and Update scales and lowers the card as it moves away from
 * the zoom-in anchor. SceneSelect marks the centred card through isNow, and a tap on a card that
 * is not centred pages the carousel toward it instead of acting. A map is unlocked by a coin
 * purchase confirmed in an info window or by the real-money BuySucceeded override; both mark the
 * record unlocked, make it the current scene, reload the card and post FreashSceneChoose.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DG.Tweening;
using DarkTonic.MasterAudio;

public class SceneButton : ZallalinComponent {
	public Text sceneName;
	public Text needCoin;
	public Text needMoney;
	public Image view;
	public Image lockImage;
	public Image outLine;
	public GameObject buyButton;
	public GameObject buyButton2;

	public GDESceneDataData data;
	public bool isNow = false;

	public RectTransform currentRectTrasnsform;
	public RectTransform zoomInPosition;
	public RectTransform zoomOutPosition;

	public float distancePercent = 0;


	public float chooseYOffset = -20;
	public float unChooseYOffset = -20;

	public Vector3 zoomInScale = Vector3.one;
	public Vector3 zoomOutScale = Vector3.one * 0.5f;
	public Vector3 targetScale = Vector3.one;

	public float scaleLerpSpeed = 20;

	public float shakeStrength;
	public float shakeDuration;

	public Image tapToEnter;

	public InfoWindowsCtrl infoWindows;

	void Awake()
	{
		currentRectTrasnsform = GetComponent<RectTransform>();
	}

	public void LoadData(string key)
	{
		Main.Sington().GetGameDate ().TryGetCustom (key, out data);

		view.sprite = (Sprite)Resources.Load<Sprite>("Icon/"+data.viewImage);
		needCoin.text = "" + data.money;
		needMoney.text = "" + data.usd;
		sceneName.text = data.sceneShowName;

		if (data.isunlcok)
		{
			tapToEnter.enabled = true;
			view.color = Color.white;
			lockImage.gameObject.SetActive(false);
			buyButton.SetActive(false);
			buyButton2.SetActive(false);

		}
		else
		{
			view.color = new Color(0.5f,0.5f,0.5f,1f);
			lockImage.gameObject.SetActive(true);
			buyButton.SetActive(true);
			buyButton2.SetActive(true);
			tapToEnter.enabled = false;
		}
	}


	void Update()
	{
		// Distance to the zoom-in anchor divided by the span between the two anchors, clamped to
		// 0–1. A card halfway between the anchors gives 0.5, so its scale and y offset land midway
		// between their zoom-in and zoom-out values.
		distancePercent = Vector3.Distance(currentRectTrasnsform.position, zoomInPosition.position) / Vector3.Distance(zoomInPosition.position, zoomOutPosition.position);
		distancePercent = Mathf.Clamp01(distancePercent);


		Vector2 finalPosition = currentRectTrasnsform.anchoredPosition;
		finalPosition.y = chooseYOffset;

		finalPosition.y = Mathf.Lerp(chooseYOffset, unChooseYOffset, distancePercent);

		targetScale = Vector3.Lerp(zoomInScale, zoomOutScale, distancePercent);

		currentRectTrasnsform.localScale = targetScale;
		currentRectTrasnsform.anchoredPosition = finalPosition;

		// Any info window this card opened is closed as soon as the card is no longer centred.
		if(!isNow && infoWindows !=null)
		{
			infoWindows.DestroyInfo();
		}

		// This runs every frame and overrides what LoadData set, so the tap hint shows only on the
		// centred card and only when its map is unlocked.
		if(tapToEnter != null)
		{
			if(isNow && data.isunlcok)
			{
				tapToEnter.enabled = true;
			}
			else
			{
				tapToEnter.enabled = false;
			}
		}

	}

	void FreashSceneChoose()
	{
		if(data == null)
			return;

		if (Main.Sington().GetUserData().nowScene == data.Key)
		{


		}	
	}


	/// <summary>
	/// A centred unlocked card proceeds through SceneSelect.OnNext, a centred locked card shakes
	/// its buy buttons, and any other card pages the carousel toward itself.
	/// </summary>
	public void OnClick()
	{
		if (isNow)
		{
			if(data.isunlcok)
			{

				GameObject.Find("Canvas").GetComponent<SceneSelect>().OnNext();
			}
			else
			{
				ShakeTwoUnlockButtons();
			}
		}
		else
		{
			CheckPagePosition();

		}
		
	}

	/// <summary>
	/// Moves the page one step toward this card, judged by which side of the zoom-in anchor it sits
	/// on; a card at exactly the anchor's x leaves the page unchanged.
	/// </summary>
	void CheckPagePosition()
	{
		SelectType1 selectType1 = FindObjectOfType<SelectType1>();

		if (currentRectTrasnsform.position.x > zoomInPosition.position.x) 
		{
			selectType1.SetNowPage(selectType1.nowPage + 1);

		}


		if (currentRectTrasnsform.position.x < zoomInPosition.position.x)
		{
			selectType1.SetNowPage(selectType1.nowPage - 1);
		}
	}

	public void OnBuy()
	{
		if (isNow)
		{
		// The confirm handler is named as the string BuyYes.
		infoWindows = InfoWindowsCtrl.AddInfo(gameObject, "Do you wanna unlock this MAP?", "BuyYes", false);

		}
		else
		{
			CheckPagePosition();
		}

	}

	public void OnBuyByRealMoney()
	{
		if(isNow)
		{
			ZallalinSDK.Instance().BillItem(this,data.paykey);
		}
		else
		{
			CheckPagePosition();

		}
	}



	public override void BuySucceeded ()
	{	
		

		
		Debug.Log(" Buy Succeeded");
		data.isunlcok = true;
		Main.Sington().GetUserData().nowScene = data.Key;

		LoadData(data.Key);
		MasterAudio.PlaySound("Buy");
		NotificationCenter.DefaultCenter.PostNotification(this,"FreashSceneChoose");
	}



	/// <summary>
	/// Deducts data.money from the user's coins only when the balance covers it; otherwise it opens
	/// a window that names GoShop as its handler.
	/// </summary>
	void BuyYes()
	{
		if (Main.Sington().GetUserData().money>= data.money)
		{
			Main.Sington().GetUserData().money-=data.money;
			data.isunlcok = true;
			Main.Sington().GetUserData().nowScene = data.Key;

			LoadData(data.Key);
			MasterAudio.PlaySound("Buy");
			NotificationCenter.DefaultCenter.PostNotification(this,"FreashSceneChoose");
		}
		else
		{
			infoWindows = InfoWindowsCtrl.AddInfo(gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop", false);
			
		}
	}

		
	void GoShop()
	{
		ChangeScene.StartChange("Shop", 2);
	}

	/// <summary>
	/// Killing running tweens and resetting the scale to one keeps repeated taps from stacking
	/// shakes and leaving a button at a distorted size.
	/// </summary>
	public void ShakeTwoUnlockButtons()
	{
		buyButton.transform.DOKill();
		buyButton2.transform.DOKill();
		buyButton.transform.localScale = Vector3.one;
		buyButton2.transform.localScale = Vector3.one;

		// The first button starts half a duration later, so the two shakes are staggered.
		buyButton.transform.DOShakeScale(shakeDuration, shakeStrength).SetDelay(shakeDuration/2);
		buyButton2.transform.DOShakeScale(shakeDuration, shakeStrength);

	}
}
