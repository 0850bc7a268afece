/*
 * Shows the shared tooltip with this object's content and header while the pointer hovers and
 * hides it on exit; an empty header keeps the header field hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Warning : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    
    public string header;

    [Multiline()]
    public string content;

    public void OnPointerEnter(PointerEventData eventData)
    {
        TooltipSystem.Show(content, header);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        TooltipSystem.Hide();
    }
}
