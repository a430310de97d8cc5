/*
 * Appends two text options to the Dropdown on the same object at Start. Drop_select prints the
 * current caption text, not the index it is passed.
 */
using UnityEngine;
using UnityEngine.UI;
public class MenuDropDown : MonoBehaviour
{
    Dropdown dpn;
    void Start()
    {
        Dropdown.OptionData optionData1 = new Dropdown.OptionData();
        optionData1.text = "声音";
        Dropdown.OptionData optionData2 = new Dropdown.OptionData();
        optionData2.text = "退出";
        dpn = this.transform.GetComponent<Dropdown>();
        dpn.options.Add(optionData1);
        dpn.options.Add(optionData2);
    }
    public void Drop_select(int n)
    {
        print("select :" + dpn.captionText.text);
    }
}
