/*
 * Runs a timed voice-quiz tutorial on the scene's CLStepController. A chain of Invoke calls
 * advances the steps, each naming the step it closes; after the first question the chain waits for
 * a tap routed through ClickNo into Right, and after the second through ClickYes into VeryNice. It
 * ends by setting VL_guide_over on the scene's question object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
//语音逻辑引导

public class VoiceLogicGuide : MonoBehaviour
{
    public CLStepController stepController;
    public question question;
    //游戏-首次教学 阶段语音的读取
    public void DealGuide()
    {

        stepController = FindObjectOfType<CLStepController>();

        stepController.ExcuteStep(0);
        // If each advance matches, steps reach index 1 at 8 s, 2 at 14 s, 3 at 20 s, 4 at 25 s and
        // 5 at 33 s, which is the index ClickNo waits for.
        Invoke("conditionShowByVoice", 8f);

        

    }
    //开始syper气泡消失
    void conditionShowByVoice()
    {
        //介绍文字语音的操作

        stepController.ExcuteNextStep("VLIntroduce");
        Invoke("GiveConditionGetAnswer", 6f);
    }

    void GiveConditionGetAnswer()
    {
        //设置情况给出答案
        stepController.ExcuteNextStep("conditionShowByVoice");
        Invoke("LetMeHaveATry", 6f);
    }


    void LetMeHaveATry()
    {
        //答案给出后语音引导 让我们试试 5秒钟
        stepController.ExcuteNextStep("GiveConditionGetAnswer");
        Invoke("PleaseListenVoice", 5f);
    }

    void PleaseListenVoice()
    {
        //请听题  语音引导单独出来
        stepController.ExcuteNextStep("LetMeHaveATry");
        //出真题
        question = FindObjectOfType<question>();
        //介绍文字的改变
        question.MakeQuestion("刘勇", "张亮", "小");
        Invoke("AnswerThisQuestion", 8f);
    }


    void AnswerThisQuestion()//确定语音 并结束这一句语音
    {
        //有按钮出现   逻辑：是对(ST_V_AnswerThisQuestion) -》语音引导正确(Right) - 》第二题(Second_Question)-》第二题读题（listenSecond）-》读题完成，进入对地方（AnswerSecond)）-》正确或错误(goodJob)-》显示答案(ST_V_ShowAnswerWhether)-》语音出来(call_stop_ST_V_ShowAnswerWhether) - > 结束（EndVoiceGuide）

        stepController.ExcuteNextStep("PleaseListenVoice");
        GameObject go = GameObject.Find("Canvas/教程按钮");
        GameManager.Show(go);

        // Each call adds another listener to the second button; a tap reaches Right only through
        // ClickNo's check of step 5.
        go.transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() => { FindObjectOfType<ClickNo>().DealClick(); });


        

    }

    //正确后反应 此函数在false所以外面调用吧
    public void Right()
    {
        GameManager.Hide(GameObject.Find("Canvas/教程按钮"));
        stepController.ExcuteNextStep("AnswerThisQuestion");
        // Right, then SecondQuestion and listenSecond move the guide to steps 6, 7 and 8;
        // AnswerSecond makes it 9, the index ClickYes checks.
        Invoke("SecondQuestion", 5f);
        //正确和错误反应后是下一条消息
        
    }

    void SecondQuestion()
    {
        //正确反应后的header
        stepController.ExcuteNextStep("Right");
        Invoke("listenSecond", 5f);
    }

    void listenSecond()
    {
        //开启协成 
        stepController.ExcuteNextStep("SecondQuestion");
        StartCoroutine(ToRead());

    }

    void AnswerSecond()//确定语音 并结束这一句语音
    {
        //有按钮出现   逻辑：是对(ST_V_AnswerThisQuestion) -》语音引导正确(Right) - 》第二题(Second_Question)-》第二题读题（listenSecond）-》读题完成，进入对地方（AnswerSecond)）-》正确或错误(goodJob)-》显示答案(ST_V_ShowAnswerWhether)-》语音出来(call_stop_ST_V_ShowAnswerWhether) - > 结束（EndVoiceGuide）
        stepController.ExcuteNextStep("listenSecond");
        GameObject go = GameObject.Find("Canvas/教程按钮");
        GameManager.Show(go);
        go.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(() => { FindObjectOfType<ClickYes>().DealClick(); });
    }

    IEnumerator ToRead()
    {
        //到读题时间
        question.MakeQuestion("刘敏", "刘勇", "相反");
        // The question text changes after 8 seconds, and the answer buttons appear 8 seconds after
        // that.
        yield return new WaitForSeconds(8);
        question.MakeQuestion("刘勇", "张亮", "相反");

        Invoke("AnswerSecond", 8f);
    }
    public void VeryNice()
    {
        //正确或错误后的下一条信息
        GameManager.Hide(GameObject.Find("Canvas/教程按钮"));
        stepController.ExcuteNextStep("AnswerSecond");
        // Twelve seconds later the final step shows, and six more seconds after it the completion
        // flag is set.
        Invoke("EndVoiceGuide", 12f);
    }

    void EndVoiceGuide()
    {
        stepController.ExcuteNextStep("VeryNice");
        Invoke("sendData", 6f);
    }

    void sendData()
    {

       FindObjectOfType<question>().VL_guide_over = true;
    }
}
