/*
 * Opens the store's publisher search page when a pointer is released on this element.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MoreGameButton : MonoBehaviour, IPointerUpHandler
{
    public void OnPointerUp(PointerEventData eventData)
    {
        Application.OpenURL("market://search?q=pub:ZallalinGames");
    }
}
