using UnityEngine;

public class index : MonoBehaviour
{
    /// <summary>
    /// 是否有一次排位赛  StartRank 置为1, MakeDan 显示段位后清零
    /// </summary>
    public bool HasRank()
    {
        return PlayerPrefs.GetInt("HasRank") == 1;
    }
}
