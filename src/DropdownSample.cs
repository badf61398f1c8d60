/*
 * Shows the selected indices of two dropdowns in a text label when the button handler runs.
 */
using UnityEngine;
using TMPro;

public class DropdownSample : MonoBehaviour
{
    [SerializeField] TextMeshProUGUI text;
    [SerializeField] TMP_Dropdown dropdownWithoutPlaceholder;
    [SerializeField] TMP_Dropdown dropdownWithPlaceholder;

    public void OnButtonClick()
    {
        // Only the placeholder dropdown is tested: a value of -1 there gives the error text
        // instead of "2 - 0"-style output.
        text.text = dropdownWithPlaceholder.value > -1 ?
            "Selected values:\n" + dropdownWithoutPlaceholder.value + " - " + dropdownWithPlaceholder.value
            : "Error: Please make a selection";
    }

}
