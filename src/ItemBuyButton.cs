/*
 * Shows one unlockable wheel, paint or board item and handles buying it. LoadData stores the item
 * and dims or lights the icon by its unlock flag. A click on an unlocked item posts the change
 * notification for its type, while a click on a locked one opens a confirm window that later calls
 * BuyYes or SuccedWatchADs by name on this object. Both callbacks set the unlock flag, relight the
 * icon and post the same change notification.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DarkTonic.MasterAudio;

public class ItemBuyButton : MonoBehaviour 
{
    public Image paintColor;
    public Image button;
    public Image carlock;
    public Text needmoney;

    public GDEItemData data;

    public ItemType type;
    /// <summary>
    /// The three kinds share one component, and every branch below checks type on its own, so a
    /// value outside these gets no prompt, icon change or notification.
    /// </summary>
    public enum ItemType
    {
        wheel,paint,board
    }

	void Start () 
    {
	
	}

    public void LoadData(GDEItemData ndata)
    {
        data = ndata;
        if (data.isunlcok)
        {
            SetUnLock();
        }
        else
        {
            SetLock();
        }
    }

    /// <summary>
    /// Unlocked items apply at once; locked ones ask first, passing the price and both callback
    /// method names to the info window.
    /// </summary>
    public void OnClick()
    {
        MasterAudio.PlaySound("Menu_Click01");
        if (data.isunlcok)
        {
            ChangeData();
        }
        else
        {
            if (type == ItemType.paint)
            {
                InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna unlock this PAINT?", "BuyYes", false, string.Empty, true, data.money, "SuccedWatchADs");
            }

            if (type == ItemType.wheel)
            {
                InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna unlock this TYRE?", "BuyYes", false, string.Empty, true, data.money, "SuccedWatchADs");
            }

            if (type == ItemType.board)
            {
                InfoWindowsCtrl.AddInfo(this.gameObject, "Do you wanna unlock this breast board?", "BuyYes", false, string.Empty, true, data.money, "SuccedWatchADs");
            }
        }
    }

    /// <summary>
    /// Callback for the info window's alternate path; it unlocks the item without taking any money.
    /// </summary>
    void SuccedWatchADs()
    {
        data.isunlcok = true;
        SetUnLock();
        ChangeData();
        MasterAudio.PlaySound("Buy");
    }

    void ChangeData()
    {
        if (type == ItemType.paint)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeColor");
        }
        if (type == ItemType.wheel)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeWheel");
        }
        if (type == ItemType.board)
        {
            NotificationCenter.DefaultCenter.PostNotification(this,"ChangeBoard");
        }
    }

    /// <summary>
    /// The price is deducted only when the balance covers it: money 300 and price 250 leaves 50,
    /// while money 200 opens a prompt whose yes callback, GoShop, changes to the Shop scene.
    /// </summary>
    void BuyYes()
    {
        if (Main.Sington().GetUserData().money >= data.money)
        {
            Main.Sington().GetUserData().money -= data.money;
            data.isunlcok = true;
            SetUnLock();
            ChangeData();
            MasterAudio.PlaySound("Buy");
        }
        else
        {
            InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop", false, string.Empty,false,0,string.Empty);
        }
    }
    void GoShop()
    {
        ChangeScene.StartChange("Shop", 2);
    }
    /// <summary>
    /// Locked look: paint keeps its own colour at half brightness, wheel and board use half-bright
    /// white, alpha is forced back to 1 so the icon stays opaque, and the lock image and price text
    /// are shown.
    /// </summary>
    void SetLock()
    {
        Color color = data.paintcolor;
        color *= 0.5f;
        if (type == ItemType.paint)
        {
            color.a = 1;
            paintColor.color = color;
        }
        if (type == ItemType.wheel)
        {
            color = Color.white;
            color *= 0.5f;
            color.a = 1;
            paintColor.color = color;
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
        }
        if (type == ItemType.board)
        {
            color = Color.white;
            color *= 0.5f;
            color.a = 1;
            paintColor.color = color;
            paintColor.SetNativeSize();
        }

        color = Color.white;
        color *= 0.5f;
        color.a = 1;
        button.color = color;
        carlock.gameObject.SetActive(true);
        needmoney.text = "" + data.money;
    }
    /// <summary>
    /// Wheel and board items are drawn in plain white, and board items swap to the installed icon
    /// and resize to it.
    /// </summary>
    void SetUnLock()
    {
        paintColor.color = data.paintcolor;
        if (type == ItemType.wheel)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/" + data.icon);
            paintColor.color = Color.white;
        }
        if (type == ItemType.board)
        {
            paintColor.sprite = Resources.Load<Sprite>("Icon/Installed");
            paintColor.SetNativeSize();
            paintColor.color = Color.white;
        }
        button.color = Color.white;
        carlock.gameObject.SetActive(false);
    }
}
