/*
 * Displays a downloaded house-ad banner in a UI Image and opens its link when OnClick runs. Awake
 * starts the download with the Image transparent. It then hides the object by scaling it to zero
 * when house ads are off, or when the chance roll or show-count gate says to skip. The link is
 * fetched from the server only at click time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class houseadnew : ZallalinComponent
{

    private string bannerid = "UA-00000000-0";
    private Texture2D bannerimg;
    private string bannerurl;

    [Header("按概率出现:")]
    /// <summary>
    /// 概率显示0.0 - 1.0f 
    /// </summary>
    public float showChangce = 1f;
    [Header("按次数率出现:")]

    /// <summary>
    /// 按显示次数概率显示
    /// </summary>
    public int[] showCount;
    [Header("数据保存的key:")]

    /// <summary>
    /// 保存的key
    /// </summary>
    public string saveKey = "Ad";

    void Awake()
    {

        name = "housead";
        StartCoroutine(loadbanner());
        GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        // This check does not return, so the chance roll and the counter still run while house ads
        // are off.
        if (!ZallalinSDK.Instance().isHouseadOpen)
        {
            transform.localScale = Vector3.zero;
        }

        if (Random.Range(0f, 1f) > showChangce)
        {
            transform.localScale = Vector3.zero;
            return;
        }
        if (showCount.Length > 0)
        {
            // The counter keys start with the fixed bannerid, so all house ads with the same
            // saveKey share one count.
            int timse = PlayerPrefs.GetInt(bannerid+saveKey + "Timse", 0);
            int index = PlayerPrefs.GetInt(bannerid+saveKey + "Index", 0);
            if (timse >= showCount[index])
            {
                PlayerPrefs.SetInt(bannerid+saveKey + "Timse", 0);
                if (showCount.Length > index + 1)
                {
                    PlayerPrefs.SetInt(bannerid+saveKey + "Index", index + 1);
                }

            }
            else
            {
                timse++;
                PlayerPrefs.SetInt(bannerid+saveKey + "Timse", timse);
                transform.localScale = Vector3.zero;
                return;
            }
        }
    }
    public void OnClick()
    {

        StartCoroutine(makeclick());

    }
    IEnumerator loadbanner()
    {
        print(" load" + "http://ads.example/md.request.php?s=" + bannerid + "&o=823152daa9ed71f2&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");
        WWW www = new WWW("http://ads.example/md.request.php?s=" + bannerid + "&o=823152daa9ed71f2&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");


        yield return www;
        // The reply must split on "-vg-" into at least three parts: part 1 is kept as the click
        // address and part 2 is the image address. A shorter reply leaves the banner transparent
        // and makes clicks do nothing.
        string[] arr = www.text.Split(new string[] { "-vg-" }, System.StringSplitOptions.None);
        if (arr.Length < 3)
            yield break;

        bannerurl = arr[1].ToString();


        www = new WWW(arr[2].ToString());
        bannerimg = new Texture2D(300, 250, TextureFormat.RGB24, false);
        yield return www;
        www.LoadImageIntoTexture(bannerimg);

        GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);

        // The sprite rectangle is fixed at 300 by 250, so the downloaded image must be at least
        // that size.
        Sprite adsprite = Sprite.Create(www.texture, new Rect(0, 0, 300, 250), new Vector2(0.5f, 0.5f));
        GetComponent<Image>().sprite = adsprite;
    }
    public override void FreashData()
    {

        // Scale follows the switch alone, so turning house ads on also shows an ad that the gate
        // hid in Awake.
        if (!ZallalinSDK.Instance().isHouseadOpen)
        {
            transform.localScale = Vector3.zero;
        }
        else
        {
            transform.localScale = Vector3.one;
        }

    }


    IEnumerator makeclick()
    {
        // Until a banner has loaded there is no click address, so a click does nothing; otherwise
        // the server's reply text is opened as the link.
        if (bannerurl == null)
            yield break;

        WWW www = new WWW(bannerurl + "&givelink=1");

        yield return www;

        Application.OpenURL(www.text);
    }

    void OnDestroy()
    {
        print("bye ads");
    }
}
