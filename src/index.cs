/*
 * When PlayerPrefs holds a userName, Start hides the naming panel, shows the level panel and puts
 * the name in the showName text; HasRank is true when GameManager.GetDan("master") is not empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class index : MonoBehaviour
{
    void Start()
    {
        //已有名字 直接显示名字 不再起名
        string name = PlayerPrefs.GetString("userName");
        if (name != "")
        {
            GameManager.Hide(GameObject.Find("Canvas/起名"));
            GameManager.Show(GameObject.Find("Canvas/真实水平"));
            GameObject.FindGameObjectWithTag("showName").GetComponent<Text>().text = name;
        }
    }

    /// <summary>
    /// 玩家是否已有段位
    /// </summary>
    public bool HasRank()
    {
        return GameManager.GetDan("master") != "";
    }
}
