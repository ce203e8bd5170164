/*
 * Drives the e-shop filter panel: for the chosen item category it sets up numeric or text input
 * fields and up to three pages of option toggles, and it records the player's choices in two
 * dictionaries keyed by filter type. Each input edit or toggle flip updates those dictionaries and
 * calls RefreshFilter. RefreshFilter rebuilds the category's full item list, has the shop manager
 * filter it first by input fields and then by toggles, and re-marks which options still match.
 * Awake must run before any edit, because it fills the option templates and hooks up the name and
 * price fields. Toggle objects are pooled and reused from page to page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class Eshop_FilterUIManager : MonoBehaviour
{
    /// <summary>
    /// Inspector entry that names the option strings offered on one toggle page; Awake copies each
    /// entry into the lookup keyed by filterType.
    /// </summary>
    [System.Serializable]
    public class ToggleSpecTemplate
    {
        public string name;
        public FilterType filterType;
        public List<string> value;
    }
    public ToggleSpecTemplate[] asignOnly_toggleSpecTemplates;
    /// <summary>
    /// Built in Awake from the serialized templates. Two templates with the same filterType make
    /// Dictionary.Add throw, and a filter type with no template makes ChangeFilters_Toggles throw
    /// on lookup.
    /// </summary>
    Dictionary<FilterType, List<string>> toggleSpecTemplates = new Dictionary<FilterType, List<string>>();

    /// <summary>
    /// Starts as _null, so the first OpenFilterWindow call with any real type always builds the
    /// panel.
    /// </summary>
    ItemType CurrentlySelected_ItemType = ItemType._null;
    /// <summary>
    /// not_specified means no toggle page is open; ToggleValueChanged files selections under this
    /// key, and RefreshFilter rebuilds toggles only when it holds another value.
    /// </summary>
    public FilterType CurrentlySelected_TogglePageType = FilterType.not_specified;

    //ALL SELECTED FILTERS THAT ARE APPLIED TO THE TYPE
    public Dictionary<FilterType, List<string>> allToggleFilters = new Dictionary<FilterType, List<string>>();
    /// <summary>
    /// Holds one entry per input field in use; numeric fields drop their entry when emptied, while
    /// the name field keeps an entry that holds an empty string.
    /// </summary>
    public Dictionary<FilterType, AllItems.PassableFilterInfo> allInputFieldFilters = new Dictionary<FilterType, AllItems.PassableFilterInfo>();

    public Manager_Eshop EshopManagerScript;
    public GameObject Prefab_toggle;
    public UI_InputFieldContainer InputField_F_ByName, InputField_F_ByPrice, InputField_Additional_1, InputField_Additional_2;
    public Button[] TogglePageButtons;
    public GameObject Bar_Toggles;
    public TextMeshProUGUI Text_TogglesBarTitle;
    public RectTransform Content_Toggles;
    /// <summary>
    /// Pool of toggle objects, grown by SpawnNecesaryToggles and never shrunk; slots past the
    /// current page's option count are hidden, not destroyed.
    /// </summary>
    public List<UI_ToggleContainer> allToggles;

    void Awake()
    {
        foreach (var e in asignOnly_toggleSpecTemplates)
        {
            toggleSpecTemplates.Add(e.filterType, e.value);
        }
        PrepareNameAndPriceInputFields();
    }
    private void PrepareNameAndPriceInputFields()
    {
        // Name and price listeners are attached once here and never removed, unlike the two
        // additional fields, whose listeners are swapped for each item type.
        InputField_F_ByName.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_F_ByName, FilterType.item_name, VariableType._string); });
        InputField_F_ByPrice.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_F_ByPrice, FilterType.item_price, VariableType._float); });
    }

    /// <summary>
    /// Reopening for the same type does nothing, so typed values and ticked toggles survive leaving
    /// and re-entering the window. Only a different type hides the page buttons and additional
    /// fields and configures them again for that type.
    /// </summary>
    public void OpenFilterWindow(ItemType itemType)
    {
        if (CurrentlySelected_ItemType != itemType)
        {
            ResetFilters_TogglePageButtons();
            ResetFilters_InputFields();
            Bar_Toggles.SetActive(false);

            CurrentlySelected_ItemType = itemType;

            ChangeFilters_InputFields(CurrentlySelected_ItemType);
            ChangeFilters_TogglePageButtons(CurrentlySelected_ItemType);
        }
    }
    /// <summary>
    /// Leaves the filter dictionaries untouched and only forgets the open toggle page, which stops
    /// RefreshFilter from rebuilding toggles.
    /// </summary>
    public void CloseWindow()
    {
        CurrentlySelected_TogglePageType = FilterType.not_specified;
        foreach (var e in TogglePageButtons)
        {
            e.interactable = true;
        }
        Bar_Toggles.SetActive(false);
    }

    /// <summary>
    /// Setting a field's text from code does not raise onEndEdit, so each non-empty field is
    /// cleared and its event is invoked by hand; its listener then drops or blanks that field's
    /// filter and refreshes the list. Fields that are already empty are skipped.
    /// </summary>
    public void ResetFilters()
    {
        if (InputField_F_ByName.InputField.text != string.Empty)
        {
            InputField_F_ByName.InputField.text = string.Empty;
            InputField_F_ByName.InputField.onEndEdit.Invoke(string.Empty);
        }
        if (InputField_F_ByPrice.InputField.text != string.Empty)
        {
            InputField_F_ByPrice.InputField.text = string.Empty;
            InputField_F_ByPrice.InputField.onEndEdit.Invoke(string.Empty);
        }
        if (InputField_Additional_1.InputField.text != string.Empty)
        {
            InputField_Additional_1.InputField.text = string.Empty;
            InputField_Additional_1.InputField.onEndEdit.Invoke(string.Empty);
        }
        if (InputField_Additional_2.InputField.text != string.Empty)
        {
            InputField_Additional_2.InputField.text = string.Empty;
            InputField_Additional_2.InputField.onEndEdit.Invoke(string.Empty);
        }
        foreach (var toggle in allToggles)
        {
            // Turning off a toggle that was on raises onValueChanged, so ToggleValueChanged runs
            // for it and refreshes the list once per such toggle, before the Clear below empties
            // every page's selections.
            toggle.toggle.isOn = false;
            // Re-enables toggles that were greyed out because no displayed item matched them.
            toggle.toggle.interactable = true;
        }
        allToggleFilters.Clear();
        // Selections kept for other pages have no toggle on here, and empty fields fire nothing,
        // so the list is refreshed once the filters are gone, or it stays filtered by them.
        RefreshFilter();
    }
    /// <summary>
    /// Hides both additional fields before the new type's setup in ChangeFilters_InputFields.
    /// </summary>
    void ResetFilters_InputFields()
    {
        InputField_Additional_1.gameObject.SetActive(false);
        InputField_Additional_2.gameObject.SetActive(false);
    }
    /// <summary>
    /// Clears click listeners so that a reused button cannot also open the old type's page;
    /// EditTogglePageButton shows again only the buttons the new type needs.
    /// </summary>
    void ResetFilters_TogglePageButtons()
    {
        foreach (var e in TogglePageButtons)
        {
            e.interactable = true;
            e.gameObject.SetActive(false);
            e.onClick.RemoveAllListeners();
        }
    }
    public void ChangeFilters_InputFields(ItemType itemType)
    {
        // Old listeners are removed first, or a field would keep writing the previous type's
        // filter key.
        InputField_Additional_1.InputField.onEndEdit.RemoveAllListeners();
        InputField_Additional_2.InputField.onEndEdit.RemoveAllListeners();
        // Each type gets zero, one or two extra fields: bridge and unlisted types get none, and
        // data, psu and the three cooler types use only the first. The VariableType chosen decides
        // parsing, so a float field such as cpu_clockSpeed accepts "3.5", while an int field would
        // turn that text into 0.
        switch (itemType)
        {

            case ItemType.gpu:

                InputField_Additional_1.Set("Clock Speed", "Enter Clock Speed...");
                InputField_Additional_2.Set("VRAM", "Enter VRAM...");
                InputField_Additional_1.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_1, FilterType.gpu_clockSpeed, VariableType._int); });
                InputField_Additional_2.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_2, FilterType.gpu_vram, VariableType._int); });
                break;


            case ItemType.ram:

                InputField_Additional_1.Set("Size", "Enter Size(GB)...");
                InputField_Additional_2.Set("Frequency", "Enter Frequency(Mhz)...");
                InputField_Additional_1.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_1, FilterType.ram_size, VariableType._int); });
                InputField_Additional_2.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_2, FilterType.ram_frequency, VariableType._int); });
                break;


            case ItemType.mobo:

                InputField_Additional_1.Set("DIMM Count", "DIMM...");
                InputField_Additional_2.Set("PCIx16 Count", "PCIx16...");
                InputField_Additional_1.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_1, FilterType.mobo_dimmCount, VariableType._int); });
                InputField_Additional_2.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_2, FilterType.mobo_pcix16Count, VariableType._int); });
                break;


            case ItemType.data:

                InputField_Additional_1.Set("Storage Count", "Storage (GB)...");
                InputField_Additional_1.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_1, FilterType.data_storage, VariableType._int); });
                break;


            case ItemType.psu:

                InputField_Additional_1.Set("Power", "Power (W)...");
                InputField_Additional_1.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_1, FilterType.psu_power, VariableType._int); });
                break;


            case ItemType.cpu:

                InputField_Additional_1.Set("Clock Speed", "Clock Speed (Ghz)...");
                InputField_Additional_2.Set("Core Count", "Cores...");
                InputField_Additional_1.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_1, FilterType.cpu_clockSpeed, VariableType._float); });
                InputField_Additional_2.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_2, FilterType.cpu_cores, VariableType._int); });
                break;


            case ItemType.pcCase:

                InputField_Additional_1.Set("Air Flow Rating", "Air Flow...");
                InputField_Additional_2.Set("Data Count", "Data Count...");
                InputField_Additional_1.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_1, FilterType.pcCase_airFlow, VariableType._float); });
                InputField_Additional_2.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_2, FilterType.pcCase_dataCount, VariableType._int); });
                break;


            case ItemType.bridge:

                break;


            case ItemType.cpuCooler:

                InputField_Additional_1.Set("Air Flow Rating", "Air Flow...");
                InputField_Additional_1.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_1, FilterType.cpuCooler_airFlow, VariableType._float); });
                break;
            case ItemType.gpuCooler:

                InputField_Additional_1.Set("Air Flow Rating", "Air Flow...");
                InputField_Additional_1.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_1, FilterType.gpuCooler_airFlow, VariableType._float); });
                break;

            case ItemType.caseCooler:

                InputField_Additional_1.Set("Air Flow Rating", "Air Flow...");
                InputField_Additional_1.InputField.onEndEdit.AddListener(delegate { InputFieldValueChanged(InputField_Additional_1, FilterType.pcCaseCooler_airFlow, VariableType._float); });
                break;
        }
    }
    /// <summary>
    /// Buttons are filled by position, so mobo and cpu need at least three entries in
    /// TogglePageButtons or indexing throws. Unlisted types show no page buttons, because
    /// ResetFilters_TogglePageButtons left all of them hidden.
    /// </summary>
    public void ChangeFilters_TogglePageButtons(ItemType itemType)
    {
        switch (itemType)
        {
            case ItemType.gpu:

                EditTogglePageButton("Memory Type", TogglePageButtons[0], FilterType.gpu_memoryType);
                break;

            case ItemType.ram:

                EditTogglePageButton("DIMM Type", TogglePageButtons[0], FilterType.ram_dimm);
                break;

            case ItemType.mobo:

                EditTogglePageButton("CPU Socket", TogglePageButtons[0], FilterType.mobo_cpuSocket);
                EditTogglePageButton("DIMM Type", TogglePageButtons[1], FilterType.mobo_dimmType);
                EditTogglePageButton("SATA Type", TogglePageButtons[2], FilterType.mobo_sataType);
                break;

            case ItemType.data:

                EditTogglePageButton("Data Type", TogglePageButtons[0], FilterType.data_type);
                break;

            case ItemType.cpu:

                EditTogglePageButton("Socket", TogglePageButtons[0], FilterType.cpu_socket);
                EditTogglePageButton("Hyperthreading", TogglePageButtons[1], FilterType.cpu_hyperthreading);
                EditTogglePageButton("Integrated Graphics", TogglePageButtons[2], FilterType.cpu_igpu);
                break;
        }
    }
    /// <summary>
    /// Rebuilds the open page's toggles from its template list. Slot i shows option i, is ticked if
    /// that option is already selected for the page, and is enabled only when some displayed item
    /// has that spec. Example: with options DDR4 and DDR5 and only DDR4 items displayed, both are
    /// shown and DDR5 is greyed out; a ticked option whose items were filtered away stays ticked
    /// but greyed out.
    /// </summary>
    public void ChangeFilters_Toggles(FilterType filterType)
    {
        var filters = toggleSpecTemplates[filterType];
        var maxFilterCount = filters.Count;

        SpawnNecesaryToggles(maxFilterCount);

        bool containsKey = allToggleFilters.ContainsKey(filterType);

        //GENERATE ALL NEED TOGGLES
        for (int i = 0; i < allToggles.Count; i++)
        {
            if (i < maxFilterCount)
            {
                EditToggle(filters[i], allToggles[i]);
                // Listeners come off before isOn is set, or setting it would run
                // ToggleValueChanged, flip the option's membership and refresh the list again from
                // inside this rebuild.
                allToggles[i].toggle.onValueChanged.RemoveAllListeners();
                if (containsKey && allToggleFilters[filterType].Contains(filters[i]))
                {
                    allToggles[i].toggle.isOn = true;
                }
                else
                {
                    allToggles[i].toggle.isOn = false;
                }
                // The slot is copied into a local so that each delegate captures its own toggle
                // rather than the shared loop variable i, which would be past the end once the
                // loop finishes.
                var toggle = allToggles[i];
                allToggles[i].toggle.onValueChanged.AddListener(delegate { ToggleValueChanged(toggle); });
                // Every shown toggle starts disabled; the loop below enables those that have a
                // match.
                allToggles[i].toggle.interactable = false;
            }
            else
            {
                allToggles[i].gameObject.SetActive(false);
            }

        }
        //GET ALL AVAILABLE SPECS IN CURRENT INDEX DATA
        var availableItemSpec = FindAllPossibleItemSpecs(filterType, EshopManagerScript.DisplayedItems_Indexes, EshopManagerScript.selectedItemType);
        maxFilterCount = availableItemSpec.Count;

        // Availability comes from DisplayedItems_Indexes, which RefreshFilter has already narrowed
        // by the current filters, so options are greyed out against what is on show, not against
        // the whole catalogue.
        for (int i = 0; i < filters.Count; i++)
        {
            if (availableItemSpec.Contains(filters[i]))
            {
                allToggles[i].toggle.interactable = true;
            }
        }
    }
    /// <summary>
    /// Flips the toggle's value into or out of the open page's selection list, creating the list on
    /// first use, then re-filters. It does not read toggle.isOn, so membership and tick must stay
    /// in step; lists that become empty stay in the dictionary.
    /// </summary>
    public void ToggleValueChanged(UI_ToggleContainer toggle)
    {
        if (!allToggleFilters.ContainsKey(CurrentlySelected_TogglePageType))
        {
            allToggleFilters.Add(CurrentlySelected_TogglePageType, new List<string>());
        }
        if (allToggleFilters[CurrentlySelected_TogglePageType].Contains(toggle.value))
        {
            Debug.Log("(" + CurrentlySelected_TogglePageType.ToString() + ")Disabled: " + toggle.value);
            allToggleFilters[CurrentlySelected_TogglePageType].Remove(toggle.value);
        }
        else
        {
            Debug.Log("(" + CurrentlySelected_TogglePageType.ToString() + ")Enabled: " + toggle.value);
            allToggleFilters[CurrentlySelected_TogglePageType].Add(toggle.value);
        }
        RefreshFilter();
    }
    /// <summary>
    /// Turns a field's text into a typed filter entry under filterType and re-filters. A new entry
    /// is added when none exists and is then replaced or removed, so afterwards the dictionary
    /// holds the fresh entry or, for an emptied numeric field, nothing.
    /// </summary>
    public void InputFieldValueChanged(UI_InputFieldContainer inputFieldContainer, FilterType filterType, VariableType variableType)
    {
        switch (variableType)
        {
            case VariableType._string:

                var passDataStr = new AllItems.passString();
                if (!allInputFieldFilters.ContainsKey(filterType))
                {
                    allInputFieldFilters.Add(filterType, passDataStr);
                }
                // Text is stored even when empty, so clearing the name field leaves an entry with
                // an empty value instead of removing it; only item_name is lower-cased.
                if (inputFieldContainer.InputField.text != null)
                {
                    passDataStr.value = inputFieldContainer.InputField.text;
                    if (filterType == FilterType.item_name)
                    {
                        passDataStr.value = passDataStr.value.ToLower();
                    }

                    allInputFieldFilters[filterType] = passDataStr;
                }
                break;


            case VariableType._int:

                var passDataInt = new AllItems.passInt();
                if (!allInputFieldFilters.ContainsKey(filterType))
                {
                    allInputFieldFilters.Add(filterType, passDataInt);
                }
                // Only non-empty text makes a filter; blank text removes the entry, whether it was
                // just added or left over from before.
                if (inputFieldContainer.InputField.text != null && inputFieldContainer.InputField.text != string.Empty)
                {
                    // A failed parse leaves value at 0, so "abc" becomes a filter on 0 with the
                    // field's comparison type instead of no filter.
                    int.TryParse(inputFieldContainer.InputField.text, out passDataInt.value);

                    passDataInt.compareType = inputFieldContainer.comparisonType;

                    allInputFieldFilters[filterType] = passDataInt;
                    break;
                }
                else
                {
                    allInputFieldFilters.Remove(filterType);
                }
                break;


            case VariableType._float:

                var passDataFloat = new AllItems.passFloat();
                if (!allInputFieldFilters.ContainsKey(filterType))
                {
                    allInputFieldFilters.Add(filterType, passDataFloat);
                }
                if (inputFieldContainer.InputField.text != null && inputFieldContainer.InputField.text != string.Empty)
                {
                    // Parsing follows the current culture's number format, and a failed parse also
                    // gives 0.
                    float.TryParse(inputFieldContainer.InputField.text, out passDataFloat.value);

                    passDataFloat.compareType = inputFieldContainer.comparisonType;

                    allInputFieldFilters[filterType] = passDataFloat;
                    break;
                }
                else
                {
                    allInputFieldFilters.Remove(filterType);
                }
                break;
        }
        RefreshFilter();
    }
    /// <summary>
    /// The open page is set before anything else, because ToggleValueChanged and RefreshFilter both
    /// read CurrentlySelected_TogglePageType. Toggles are built once here and again inside
    /// RefreshFilter, the second time against the list filtered with this page open. Types not in
    /// the switch keep the previous title.
    /// </summary>
    public void OpenToggleBar(FilterType filterType)
    {
        CurrentlySelected_TogglePageType = filterType;
        Bar_Toggles.SetActive(true);
        switch (filterType)
        {
            case FilterType.gpu_memoryType:
                Text_TogglesBarTitle.text = "Memory Type";
                break;
            case FilterType.ram_dimm:
                Text_TogglesBarTitle.text = "DIMM Type";
                break;
            case FilterType.mobo_cpuSocket:
                Text_TogglesBarTitle.text = "CPU Socket";
                break;
            case FilterType.mobo_dimmType:
                Text_TogglesBarTitle.text = "RAM DIMM Type";
                break;
            case FilterType.mobo_sataType:
                Text_TogglesBarTitle.text = "SATA Type";
                break;
            case FilterType.data_type:
                Text_TogglesBarTitle.text = "Data Type";
                break;
            case FilterType.cpu_socket:
                Text_TogglesBarTitle.text = "Socket";
                break;
            case FilterType.cpu_hyperthreading:
                Text_TogglesBarTitle.text = "Hyperthreading";
                break;
            case FilterType.cpu_igpu:
                Text_TogglesBarTitle.text = "Integrated Graphics";
                break;
        }
        ChangeFilters_Toggles(filterType);
        RefreshFilter();
    }
    /// <summary>
    /// The label doubles as the toggle's value, so template option strings must equal the string
    /// specs items report, or the option is never enabled.
    /// </summary>
    void EditToggle(string label, UI_ToggleContainer toggle)
    {
        toggle.label.text = label;
        toggle.gameObject.SetActive(true);
        toggle.value = label;
    }
    /// <summary>
    /// A null button is skipped silently. The label goes on the button's first TextMeshProUGUI
    /// child, and the captured type makes a click open that page.
    /// </summary>
    void EditTogglePageButton(string label, Button button, FilterType type)
    {
        if (button != null)
        {
            button.GetComponentInChildren<TextMeshProUGUI>().text = label;
            button.onClick.RemoveAllListeners();
            button.onClick.AddListener(delegate { OpenToggleBar(type); });
            button.gameObject.SetActive(true);
        }
    }

    #region Filters
    /// <summary>
    /// Starts from the category's full item list, so filters are applied fresh each time instead of
    /// on top of the last result. The sorting manager's filtered list is pointed at that same list,
    /// then input-field filters run, followed by toggle filters.
    /// </summary>
    void RefreshFilter()
    {
        EshopManagerScript.ResetItems();
        EshopManagerScript.itemSortingManager.itemListFiltered_Indexes = EshopManagerScript.DisplayedItems_Indexes;
        EshopManagerScript.Filter_ByInputFields();
        EshopManagerScript.Filter_ByToggles();
        if (CurrentlySelected_TogglePageType != FilterType.not_specified)
        {
            ChangeFilters_Toggles(CurrentlySelected_TogglePageType);
        }
    }
    /// <summary>
    /// Only grows the pool; each new toggle gets a change listener, which ChangeFilters_Toggles
    /// replaces when it reuses the slot.
    /// </summary>
    public void SpawnNecesaryToggles(int maxCount)
    {
        while (allToggles.Count < maxCount)
        {
            var newToggle = Instantiate(Prefab_toggle, Content_Toggles).GetComponent<UI_ToggleContainer>();
            allToggles.Add(newToggle);
            var toggle = allToggles[allToggles.Count-1];
            allToggles[allToggles.Count - 1].toggle.onValueChanged.AddListener(delegate { ToggleValueChanged(toggle); });
        }
    }
    /// <summary>
    /// Collects each distinct string spec of filterType among the given item indexes, in order of
    /// first appearance. Items whose spec is not a string are skipped, and an empty index list
    /// gives an empty result.
    /// </summary>
    public List<string> FindAllPossibleItemSpecs(FilterType filterType, List<int> indexList, int selectedType)
    {
        var allSpec = new List<string>();

        string spec;
        Item itemWithIndex;
        foreach (int index in indexList)
        {
            itemWithIndex = AllItems.instance.ReturnItem(selectedType, index);

            var info = AllItems.instance.GetItemSpec(filterType, itemWithIndex);

            if (info.infoType == AllItems.PassableFilterInfo.InfoType._string)
            {
                spec = ((AllItems.passString)info).value;
                if (!allSpec.Contains(spec))
                {
                    allSpec.Add(spec);
                }
            }
        }
        return allSpec;
    }
    #endregion
}
