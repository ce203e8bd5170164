/*
 * Labels an input field with a name and placeholder, shows it, and lets a button cycle a
 * comparison type whose symbol is shown on the button.
 */
using UnityEngine;
using TMPro;
using UnityEngine.Events;

public class UI_InputFieldContainer : MonoBehaviour
{
    public TextMeshProUGUI Text_InputFieldName;
    public TextMeshProUGUI Text_InputFieldPlaceholder;

    public TMP_InputField InputField;

    public UnityEngine.UI.Button Button_ChangeComparisonType;
    public TextMeshProUGUI Text_ComparisonButton;
    public CompareType comparisonType;
    
    public void Set(string name, string defaultText)
    {
        Text_InputFieldName.text = name;
        Text_InputFieldPlaceholder.text = defaultText;

        this.gameObject.SetActive(true);
    }

    public void ChangeComparisonType()
	{
        // Advances to the next CompareType value, wrapping back to isLess once isMore is reached.
        if (comparisonType < CompareType.isMore)
            comparisonType++;
        else
            comparisonType = CompareType.isLess;

        DisplayComparisonType();

        // Re-fires end-edit with the unchanged text so listeners reapply the current value under
        // the new comparison.
        InputField.onEndEdit.Invoke(InputField.text);
	}

    public void DisplayComparisonType()
	{
        switch (comparisonType)
		{
            case CompareType.isEqual:
                Text_ComparisonButton.text = "=";
			break;
            case CompareType.isLess:
                Text_ComparisonButton.text = "<";
			break;
            case CompareType.isMore:
                Text_ComparisonButton.text = ">";
            break;
		}
	}
}
