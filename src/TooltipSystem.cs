/*
 * Exposes Show and Hide as static calls on the last TooltipSystem to run Awake, stored in current;
 * they need that Awake first, and Start hides the tooltip once current is set.
 */
using UnityEngine;
using TMPro;

public class TooltipSystem : MonoBehaviour
{
    public static TooltipSystem current;

    public Tooltip tooltip;

    void Start()
    {
        current.tooltip.gameObject.SetActive(false);
    }

    void Awake()
    {

        current = this;
        
    }

    public static void Show(string content, string header = "")
    {
        current.tooltip.SetText(content, header);
        current.tooltip.gameObject.SetActive(true);

    }

    public static void Hide()
    {
        current.tooltip.gameObject.SetActive(false);
    }
}
