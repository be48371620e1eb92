/*
 * One button in the level grid. LevelSelect sets level and starCount, then calls SetLock or
 * SetUnLock to draw it. A click on an unlocked icon records the level as current and loads the
 * game scene through the loading scene.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

public class LevelIcon : MonoBehaviour 
{
    public Text levelText;
    public Image lockimage;
    public Image lockimage2;
    public Image[] stars;
    public Image star;
    public Sprite lightStar;
    public Sprite darkStar;
    public int level;
    public int starCount;
    public bool islock;

    void Start()
    {

    }

    void Update()
    {
    }

    public void SetLock()
    {
        islock = true;
        lockimage.enabled = true;
        lockimage2.enabled = true;
        levelText.enabled = true;
        this.levelText.text = "" + level;
    }

    public void SetUnLock()
    {
        islock = false;
        lockimage.enabled = false;
        lockimage2.enabled = false;
        star.transform.localScale = Vector3.one;
        levelText.enabled = true;
        this.levelText.text = "" + level;
        // Lights the first starCount stars and darkens the rest; with starCount 2 and three stars,
        // indices 0 and 1 are lit.
        for (int i = 0; i < this.stars.Length; i++)
        {
            if (i < this.starCount)
            {
                stars[i].sprite = lightStar;
            }
            else
            {
                stars[i].sprite = darkStar;
            }
        }
    }
		
	public void OnClick () 
    {
        MasterAudio.PlaySound("Menu_Click01");
        // Locked icons still play the click sound but do nothing else.
        if (!islock)
        {
            Main.Sington().GetUserData().nowlevel = level;
            Loading.LoadScene("ingame", "Loading");
        }
	}
}
