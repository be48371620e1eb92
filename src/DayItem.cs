/*
 * Shows one day's reward tile. Awake attaches a silent AudioSource, caches the Animator and writes
 * the coin label, which reads "+???" when hideMoney is set. ShowAnimate lights the today marker
 * and, a second later, credits the coins to the user data, reveals the amount, swaps to the
 * collected image, fires GetCoins and plays the sound. SetToHasGet only shows the collected state
 * and pays nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayItem : MonoBehaviour
{

	public Text day;
	public Image  image;
	public Text money;
	public Image hasImage;
	public int coins;
	public Image today;
	public Animator showAnimator;
	public bool hideMoney;
    public AudioClip sound;
    private AudioSource getCoinsAudio;
    public Image moneyTextImage;
    public Image moneyImage;
    private void Awake()
    {
        getCoinsAudio = gameObject.AddComponent<AudioSource>();
        getCoinsAudio.clip = sound;
        getCoinsAudio.loop = false;
        getCoinsAudio.playOnAwake = false;
		// The Animator found on this object replaces any Animator assigned in the inspector.
		showAnimator = GetComponent<Animator>();
		money.text = "+"+coins;
		if (hideMoney)
        {money.text = "+???"; }

	}

	public void ShowAnimate()
	{
		today.gameObject.SetActive(true);
        Invoke("PlayGetCoins", 1);
	}
	private void PlayGetCoins()
	{
	Main.Sington().GetUserData().money += coins;
	money.text = "+"+coins;
        image.enabled = false;
        if (moneyImage != null)
        {
            moneyImage.enabled = false;
        }
        hasImage.enabled = true;


        showAnimator.SetTrigger("GetCoins");
	PlaySound();
        if (moneyTextImage != null) {
            moneyTextImage.enabled = false;
        }
	
}
public void SetToHasGet()
{
	money.text = string.Empty;
	image.enabled = false;

        if (moneyImage != null)
        {
            moneyImage.enabled = false;
        }
	hasImage.enabled = true;
}
public void SetToNoGet()
{

}
 public void PlaySound()
 {
 getCoinsAudio.Play();
 }
   

}
