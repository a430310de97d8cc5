using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Pauses or resumes on each press and swaps the icon, then hides itself after the second press.
/// </summary>
public class pause : MonoBehaviour
{
    private int times;     //防止游戏结束后执行该脚本
    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// 游戏暂停
    /// </summary>
    public void pause_()
    {
        Sprite play = Resources.Load<Sprite>("Graphic/pause");        
        if (Time.timeScale == 0)        //暂停时时间缩放比例为0
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 0;
            play = Resources.Load<Sprite>("Graphic/play");
        }
        GetComponent<Image>().sprite = play;
        // From the second press on the button is deactivated, so this control gives one pause and
        // one resume.
        times++;
        if (times >= 2)
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

}
