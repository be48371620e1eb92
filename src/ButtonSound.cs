/*
 * Gives the object its own non-looping AudioSource, loaded with the click clip, when Start runs;
 * pointer-down events reach this component through the event system interface.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class ButtonSound : MonoBehaviour , IPointerDownHandler {

    public AudioClip click;
    private AudioSource source;

    // Use this for initialization
    void Start()
    {
        source = gameObject.AddComponent<AudioSource>();
        source.clip = click;
        source.loop = false;

    }
   

    public void OnPointerDown(PointerEventData eventData)
    {
    }
}
