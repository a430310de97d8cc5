/*
 * Handles the name-entry button by reading the tagged InputField, stripping spaces and checking
 * length, then asking GameManager.GetScoreByName whether the name is taken and reacting in
 * callBack. Start must run first because it sets SName. The button stays hidden during the lookup
 * and is shown again on a duplicate or failure.
 */
using UnityEngine;
using UnityEngine.UI;

public class setName : MonoBehaviour
{
    private string name_new;
    private bool name_check;
    private InputField SName;
    // Use this for initialization
    void Start()
    {
        SName = GameObject.FindGameObjectWithTag("set_name").GetComponent<InputField>();
        GetComponent<Button>().onClick.AddListener(delegate ()
        {
            name_new = SName.text;
            checkName();
        });
    }

    public void checkName()
    {
        // Only spaces are removed, so a name made only of spaces becomes empty and is ignored
        // without a message.
        name_new = name_new.Replace(" ", "");
        int length = name_new.Length;
        if (length == 0)
            return;
        if (length > 12)
        {
            reSetName("昵称太长!请重新输入");
            return;
        }
        reSetName("正在检测名称是否可用");
        // Hiding the button blocks repeat clicks until callBack shows it again or the panel
        // closes.
        GameManager.Hide(gameObject);
        StartCoroutine(GameManager.GetScoreByName(name_new, callBack));

    }


    public void reSetName(string str)
    {
        SName.text = "";
        SName.placeholder.GetComponent<Text>().text = str;

    }

    public void callBack(int data)
    {
        //successToLogin
        switch (data)
        {
            // Code 0 means the name is free: it is saved, the player is set up as a novice, the
            // panels switch and the name is registered through CreateNameAndScore.
            case 0:
                PlayerPrefs.SetString("userName", name_new);
                //新玩家 初始化并作为新手
                GameManager.UserInit();
                PlayerPrefs.SetInt("Novice", 1);
                GameManager.Hide(transform.parent.gameObject);
                GameManager.Show(GameObject.Find("Canvas/真实水平"));
                GameObject.FindGameObjectWithTag("showName").GetComponent<Text>().text = name_new;
                StartCoroutine(GameManager.CreateNameAndScore(name_new, 1, false));
                break;
            case 1:
                reSetName("名称重复,请重新输入");
                GameManager.Show(this.gameObject);
                break;
            // Any code other than 0 or 1 is treated as a connection failure.
            default:
                reSetName("网络连接故障!");
                GameManager.Show(this.gameObject);
                break;

        }

    }
}
