/*
 * Fills a header and content text pair and, every frame, moves itself to the mouse, also in the
 * editor because of ExecuteInEditMode.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[ExecuteInEditMode]
public class Tooltip : MonoBehaviour
{
    public TextMeshProUGUI headerField;
    public TextMeshProUGUI contentField;
    public LayoutElement layoutElement;
    public int characterWrapLimit;
    public RectTransform rectTransform;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    public void SetText(string content, string header = "")
    {
        if (string.IsNullOrEmpty(header))
        {
            headerField.gameObject.SetActive(false);
        }
        else
        {
            headerField.gameObject.SetActive(true);
        }
        headerField.text = header;

        contentField.text = content;
    }

   

    private void Update()
    {
        int headerLength = headerField.text.Length;
        int contentLength = contentField.text.Length;

        // The layout element is active only while either text is longer than characterWrapLimit
        // characters, so its size settings apply just to long text.
        layoutElement.enabled = headerLength > characterWrapLimit || contentLength > characterWrapLimit;

        Vector2 position = Input.mousePosition;

        // Example: the mouse at (1440, 270) on a 1920 by 1080 screen gives pivot (0.75, 0.25), so
        // most of the box sits left of and above the cursor.
        float pivotX = position.x / Screen.width;
        float pivotY = position.y / Screen.height;

        rectTransform.pivot = new Vector2(pivotX, pivotY);
        transform.position = position;
    }
}
