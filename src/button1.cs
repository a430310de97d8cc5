/*
 * Runs timed guide narration after ChangeData raises a flag. Update clears the flag and starts one
 * of two Invoke chains, but only when the StepController is at step 7 or 14. Each link passes the
 * previous link's name to ExcuteNextStep, may set the text tagged rightScore, and schedules the
 * next link by its method name. Renaming a method therefore silently breaks the chain. The step-14
 * chain ends by marking the guide over on a rank object chosen by Elo.
 */
using UnityEngine;
using UnityEngine.UI;
public class button1 : MonoBehaviour
{
    public bool data = false;
    public StepController stepController;

    void Awake()
    {
        // Every chained method uses this reference, so a StepController must exist in the scene
        // before Awake.
        stepController = FindObjectOfType<StepController>();
    }

    public void ChangeData() {
        data = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (data)
        {
            //变为下一题状态,不再响应输入信号
            data = false;
            // At any other step the flag is still cleared, so that click is dropped.
            if (stepController.step_current == 7)
            {
                Invoke("CongratulationRight",0.5f);
            }else if (stepController.step_current == 14)
            {
                Invoke("IfRightScoreAdd", 0.5f);
            }
        }
        
    }

    void IfRightScoreAdd() {
        stepController.ExcuteNextStep("RightClickPosButton");
        GameObject.FindGameObjectWithTag("rightScore").GetComponent<Text>().text = "1";
        // The delays in this chain add up to 5 + 3 + 15 + 2 = 25 seconds from here until
        // thisGuideFinish.
        Invoke("LetMeReviewRules",5f);
    }

    void LetMeReviewRules()
    {
        stepController.ExcuteNextStep("IfRightScoreAdd");
        GameObject.FindGameObjectWithTag("rightScore").GetComponent<Text>().text = "0";
        Invoke("ReviewRules",3f);
    }

    void ReviewRules()
    {
        stepController.ExcuteNextStep("LetMeReviewRules");
        Invoke("DoActualCombat", 15f);
    }

    void DoActualCombat()
    {
        stepController.ExcuteNextStep("ReviewRules");
        Invoke("thisGuideFinish", 2f);
    }

    void thisGuideFinish() {
        // An Elo below 100 flags Novice_rank, and any higher value flags main_rank. Whichever one
        // is chosen must be present, or the lookup returns null.
        if (GameManager.GetElo("NBackRank")<100)
        {
            //菜鸟模式完成指导
            FindObjectOfType<Novice_rank>().NB_guide_over = true;
        }
        else
        {
            //达人模式完成指导
            FindObjectOfType<main_rank>().NB_guide_over = true;
        }
    }
    void CongratulationRight() {
        stepController.ExcuteNextStep("IfIsSameClickVoice");
        GameObject.FindGameObjectWithTag("rightScore").GetComponent<Text>().text ="1";
        // From here the delays are 7 + 7 + 5 + 5 + 5 + 6.5 = 35.5 seconds until
        // RightClickPosButton.
        Invoke("IfWrongAlsoShow",7f);
    }

    void IfWrongAlsoShow() {
        stepController.ExcuteNextStep("CongratulationRight");
        Invoke("StartPositionInstruction",7f);
    }

    void StartPositionInstruction() {
        stepController.ExcuteNextStep("IfWrongAlsoShow");
        GameObject.FindGameObjectWithTag("rightScore").GetComponent<Text>().text ="0";
        Invoke("WatchPos",5f);
    }

    void WatchPos() {
        stepController.ExcuteNextStep("StartPositionInstruction");
        ShowNBFence();
        Invoke("BeforeRemember",5f);
    }

    public void ShowNBFence() {
        GameObject obj = GameObject.Find("Canvas/border_guide");
        GameManager.Show(obj);
    }

    void BeforeRemember() {
        stepController.ExcuteNextStep("WatchPos");
        Invoke("rememberBirdPos",5f);
    }

    void rememberBirdPos() {
        stepController.ExcuteNextStep("BeforeRemember");
        Invoke("RightClickPosButton",6.5f);
    }

    void RightClickPosButton()
    {
        stepController.ExcuteNextStep("rememberBirdPos");
    }
}
