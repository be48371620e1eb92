/*
 * Builds the map-selection carousel and tracks which card is centred. Start creates one
 * SceneButton per SceneData key, loads each card in key order, and subscribes to the FreashInfo
 * and FreashSceneChoose notifications. Each frame, Update clears isNow on every card, sets it on
 * the card at page.nowPage, and greys the next button while that card is locked.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using GameDataEditor;

public class SceneSelect : MonoBehaviour {
	public LevelListMaker sceneCreator;
	public List<GameObject> list = new List<GameObject>();
	public PageSelect page;


	public Text info;

	public SceneButton nowScene;
	public Image nextButton;

	void Start () {
		List<string> carKeys = Main.Sington().GetKeysBySchema("SceneData");
		
		List<GameObject> listGo = sceneCreator.MakeList(carKeys.Count);

		list.AddRange(listGo);

		for(int i =0 ;i<listGo.Count;i++)
		{
			listGo[i].GetComponent<SceneButton>().LoadData(carKeys[i]);
		}
		NotificationCenter.DefaultCenter.AddObserver(this,"FreashInfo");

		NotificationCenter.DefaultCenter.AddObserver(this,"FreashSceneChoose");



		page.nowPage = 0;
	}

	/// <summary>
	/// Shows the info text of the SceneButton on the object that posted the notification.
	/// </summary>
	void FreashInfo(NotificationCenter.Notification note)
	{
		info.text = note.sender.gameObject.GetComponent<SceneButton>().data.info;
	}

	/// <summary>
	/// Moves the page to the card whose key matches the user's current scene, so after a purchase
	/// the carousel jumps to the map that was just unlocked.
	/// </summary>
	void FreashSceneChoose()
	{
		for(int i=0;i<list.Count;i++)
		{
			if(list[i].GetComponent<SceneButton>().data != null)
			{
				if (Main.Sington().GetUserData().nowScene == list[i].GetComponent<SceneButton>().data.Key)
				{
					page.nowPage = i;
					
				}
			}
		}
	}


	void Update()
	{
		for(int i=0;i<list.Count;i++)
		{
			list[i].GetComponent<SceneButton>().isNow = false;
		}

		nowScene = list[page.nowPage].GetComponent<SceneButton>();


		if(nowScene.data.isunlcok)
		{
			nextButton.color = new Color(1f,1f,1f,1f);
		}
		else
		{
			nextButton.color = new Color(0.5f,0.5f,0.5f,1f);
		}




		list[page.nowPage].GetComponent<SceneButton>().isNow = true;
	}

	public void OnBack()
	{
		ChangeScene.StartChange("Cover", 2);
	}

	/// <summary>
	/// A locked map falls through to the card's OnClick, and because that card is centred, this
	/// shakes its buy buttons.
	/// </summary>
	public void OnNext()
	{

		if(nowScene.data.isunlcok)
		{
			Main.Sington().GetUserData().nowScene = nowScene.data.Key;
			Loading.LoadScene("Garage", "Loading");
		}
		else
		{
			nowScene.OnClick();
		}

	}
}
