/*
 * Shows a first-run prompt in Start only when the saved "Novice" flag is nonzero, a user name is
 * stored and no guide is running; EnterSelect clears the flag, shows the MainGuide object and
 * starts the index guide at step 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class NoviceTip : MonoBehaviour
{
    public GameObject guideGameObject;//讲解层

    public IndexStepController stepController;

    // Start is called before the first frame update
    void Start()
    {
        
        // PlayerPrefs returns 0 and an empty string for missing keys, so without saved values the
        // prompt stays hidden.
        if (PlayerPrefs.GetInt("Novice") == 0 || PlayerPrefs.GetString("userName") == "")
        {
            return;
        }
        //防止最后一条引导重进游戏 出新手引导
        if (GameManager.isGuiding) return;
        print(GameManager.isGuiding);
        GameManager.Show(gameObject);
    }
    public void EnterSelect()
    {
        GameManager.Hide(gameObject);
        //改进主指引的位置
        guideGameObject = FindObjectOfType<MainGuide>().gameObject;
        GameManager.Show(guideGameObject);
        GameManager.isGuiding = true;
        PlayerPrefs.SetInt("Novice", 0);
        stepController = FindObjectOfType<IndexStepController>();
        stepController.ExcuteStep(0);
        //不再是点击进游戏，不能再在enterthegame 中点击

    }
    public void SkipSelect()
    {
        GameManager.Hide(gameObject);
    }
}
