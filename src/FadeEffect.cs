/*
 * Darkens the screen, calls a method at full dark, holds, then fades back out, all on unscaled
 * time so a zero time scale does not stall it. DoFade builds the object, and Update runs one
 * timeline from a single time counter.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Darkens the screen over some seconds of real time, sends a method to a target at full dark,
/// holds, then clears again.
/// </summary>
public class FadeEffect : MonoBehaviour
{
    public Image black;
    public float fadeTime = 1;
    public float holdTime;
    public GameObject target;
    public string method;
    float time;
    bool sent;

    public static void DoFade(float fadeTime, GameObject target, string method, float holdTime)
    {
        GameObject go = new GameObject("FadeEffect");
        FadeEffect fade = go.AddComponent<FadeEffect>();
        fade.black = go.AddComponent<Image>();
        fade.black.color = new Color(0, 0, 0, 0);
        fade.fadeTime = fadeTime;
        fade.target = target;
        fade.method = method;
        fade.holdTime = holdTime;
    }

    void Update()
    {
        // Unscaled delta time keeps the fade running while the game is paused.
        time += Time.unscaledDeltaTime;
        float alpha;
        if (time < fadeTime)
        {
            alpha = time / fadeTime;
        }
        else
        {
            // The sent flag lets the message go only once, however many frames pass the fade-in.
            if (!sent)
            {
                sent = true;
                if (target != null && !string.IsNullOrEmpty(method))
                {
                    target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
                }
            }
            // For example, with fadeTime 1 and holdTime 0.5, alpha stays 1 from 1 to 1.5 seconds,
            // is 0.5 at 2 seconds and reaches 0 at 2.5.
            alpha = 1 - Mathf.Clamp01((time - fadeTime - holdTime) / fadeTime);
        }
        black.color = new Color(0, 0, 0, alpha);
        // The object is destroyed at the same total time, 2.5 seconds in that example.
        if (time >= fadeTime * 2 + holdTime)
        {
            Destroy(gameObject);
        }
    }
}
