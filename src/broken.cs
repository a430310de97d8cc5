using UnityEngine;

public class broken : MonoBehaviour
{
    /// <summary>
    /// 胜利的星星飞到大星星时的效果 播放它的声音
    /// </summary>
    public void showVoiceStar()
    {
        GetComponent<AudioSource>().Play();
    }
}
