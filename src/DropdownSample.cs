/*
 * On a button click, writes both dropdowns' selected indices into the text, or an error if the
 * placeholder dropdown's value is -1 or lower; the other dropdown's value is never checked.
 */
using UnityEngine;
using TMPro;

public class DropdownSample : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI text = null;
    [SerializeField] private TMP_Dropdown dropdownWithoutPlaceholder = null;
    [SerializeField] private TMP_Dropdown dropdownWithPlaceholder = null;

    public void OnButtonClick()
    {
        text.text = dropdownWithPlaceholder.value > -1 ? 
            string.Format("Selected values:\n{0} - {1}", dropdownWithoutPlaceholder.value, dropdownWithPlaceholder.value) :
            "Error: Please make a selection";
    }
}
