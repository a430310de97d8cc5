/*
 * Runs a scripted board tutorial on the scene's CLStepController through timed Invoke calls and
 * button-triggered methods. Each method passes the event name of the step it closes, so
 * ExcuteNextStep moves on only if the guide is still at that step. Board cells are looked up by
 * name through FindObByNum, and HasHand and AnimOb carry the current cell and spawned gesture
 * between methods. DealAll must run first, since it sets url and stepController for every later
 * call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class CubeLogicGuide : MonoBehaviour
{
    // 游戏 首次教学 的读取，集体数字那些固定，不同颜色方块，再引导看十位个位
    public CLStepController stepController;
    /// <summary>
    /// Name prefix for board cells, set in DealAll; FindObByNum builds every lookup from it.
    /// </summary>
    public string url;
    /// <summary>
    /// Cell currently being demonstrated; each step overwrites it, and the animation checks and
    /// hide calls that follow read it, so a hide must happen before the next reassignment.
    /// </summary>
    public GameObject HasHand;
    public GameObject AnimOb;
    public void DealAll()
    {
        url = "Canvas/board/Image ";
        stepController = FindObjectOfType<CLStepController>();
        stepController.ExcuteStep(0);
        // Invoked by method name: 12 seconds after step 0, LearHowToPlay advances from the
        // "Instruction" step.
        Invoke("LearHowToPlay", 12f);
    }

    public void rowTwo3()
    {
        stepController.ExcuteNextStep("rowTwo2");
        HasHand = FindObByNum(17);
        ObDeal();
    }
    public void IntroductionToVertical()//第三排的等级及引导点击
    {
        stepController.ExcuteNextStep("rowTwo3");
        HasHand = FindObByNum(14);

        DisplayHandSlow(HasHand);

        // The coroutine continues to ToVerticalClick1 only after the hand animation under cell 14
        // has finished one pass.
        StartCoroutine(waitAnim());
    }

    IEnumerator waitAnim()
    {
        //等手势动了 然后瞬间隐藏
        yield return new WaitUntil(AnimPlayed);
        Destroy(AnimOb);

        ToVerticalClick1();
    }
    IEnumerator waitAnim2()
    {
        //等手势动了 然后瞬间隐藏
        yield return new WaitUntil(AnimPlayed2);
        Destroy(AnimOb);

        ToVerticalClick2();
    }
    private bool AnimPlayed()
    {
        // DisplayHandSlow parents AnimOb under HasHand, so the last child is that gesture;
        // normalizedTime reaches 1.0 when layer 0's current state has played through once.
        return (HasHand.transform.GetChild(HasHand.transform.childCount - 1).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f);
    }
    private bool AnimPlayed2()
    {
        return (HasHand.transform.GetChild(HasHand.transform.childCount - 1).GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f);
    }
    public void IntroductionToVertical2()//第四排的等级及引导点击
    {
        stepController.ExcuteNextStep("ToVerticalClick1");
        HasHand = FindObByNum(16);

        DisplayHandSlow(HasHand);

        StartCoroutine(waitAnim2());
    }


    public void ToVerticalClick1()
    {
        stepController.ExcuteNextStep("IntroductionToVertical");
        HasHand = FindObByNum(20);
        ObDeal();

    }

    public void ToVerticalClick2()
    {
        stepController.ExcuteNextStep("IntroductionToVertical2");
        HasHand = FindObByNum(22);
        ObDeal();


    }
    public void LastTwoIntroduce()//操作引导 及 方块展示  立即操作
    {
        //棋盘已经只剩3个空了 6秒点击加一 1次点击
        stepController.ExcuteNextStep("ToVerticalClick2");
        // Timeline from here, in seconds: 6 cell 10, 8 cell 26, 12 cells cleared and cell 28, 14
        // cell 8, 18 EndGuide, 26 SendData; each cube and gesture appears 0.5 or 1.2 seconds after
        // its step.
        Invoke("LastTwoTh1_1", 6f);

    }
    void LastTwoTh1_1() //在某个点击点4s出方块
    {
        stepController.ExcuteNextStep("LastTwoIntroduce");
        HasHand = FindObByNum(10);
        Invoke("CubeAndHandAdd", 0.5f);
        Invoke("LastTwoTh1_2", 2f);
    }

    void LastTwoTh1_2()
    {
        // Runs before HasHand is reassigned, so it hides the hand and gesture on the previous
        // cell.
        HideHandAnim(HasHand);
        stepController.ExcuteNextStep("LastTwoTh1_1");
        HasHand = FindObByNum(26);
        Invoke("CubeAndHandAdd", 1.2f);
        Invoke("LastTwoTh2_1", 4f);

    }



    void LastTwoTh2_1()
    {
        HideHandAnim(HasHand);
        // Resets cells 10 and 26 to the empty sprite so the second demonstration starts from a
        // cleared pair.
        clearBefore();
        stepController.ExcuteNextStep("LastTwoTh1_2");
        HasHand = FindObByNum(28);
        Invoke("CubeAndHandAdd", 0.5f);
        Invoke("LastTwoTh2_2", 2f);

    }


    GameObject FindObByNum(int num)
    {
        // Example: with url set by DealAll, 28 yields "Canvas/board/Image (28)"; GameObject.Find
        // returns null if no active object has that path.
        return GameObject.Find(url + "(" + num + ")");
    }
    void LastTwoTh2_2()
    {
        HideHandAnim(HasHand);
        stepController.ExcuteNextStep("LastTwoTh2_1");
        HasHand = FindObByNum(8);
        Invoke("CubeAndHandAdd", 1.2f);
        Invoke("EndGuide", 4f);
    }
    //覆盖之前的 造6个方块的事情
    void EndGuide()
    {
        HideHandAnim(HasHand);
        stepController.ExcuteNextStep("LastTwoTh2_2");
        // Eight seconds after the final step the guide reports completion through
        // Table.CL_guide_over.
        Invoke("SendData", 8f);
    }
    void clearBefore()
    {
        removeCube(FindObByNum(10));
        removeCube(FindObByNum(26));
    }
    void SendData()//引导已结束
    {
        FindObjectOfType<Table>().CL_guide_over = true;
    }



    void CubeAndHandAdd()
    {
        // The gesture becomes the cell's last child, which is what HideHandAnim later hides along
        // with child 0.
        DisplayGestureNoAnim(HasHand);
        AddCube(HasHand);
    }


    public void rowTwo2()
    {
        stepController.ExcuteNextStep("rowTwo1");
        HasHand = FindObByNum(16);
        ObDeal();
    }
    void LearHowToPlay()
    {
        stepController.ExcuteNextStep("Instruction");
        Invoke("rowTwo1", 12f);
    }

    void rowTwo1()
    {
        //之后 先演示几行可消除
        stepController.ExcuteNextStep("LearHowToPlay");
        HasHand = FindObByNum(14);
        ObDeal();
    }


    void ObDeal() {
        //显示手
        DisplayHandAnim(HasHand);
        //可以消对应行
        bindClick();
    }
    private void bindClick()
    {
        // Each call adds one more listener and none is removed here, so a cell set up twice runs
        // DealClick twice per tap. The listener keeps its own cell, whatever HasHand holds later.
        GameObject hand = HasHand;
        hand.GetComponent<Button>().onClick.AddListener(() => { hand.GetComponent<CLClick>().DealClick(); });
    }


    #region 手势方块高亮等是否显示
    //显示手势
    void DisplayHandAnim( GameObject g)
    {
        g.transform.GetChild(0).gameObject.SetActive(true);
    }

    //手势出来方块出来
    void DisplayGestureNoAnim(GameObject g)
    {
        AnimOb = Instantiate(Resources.Load<GameObject>("Prefabs/guide/gestureNoAnim"), g.transform.position, Quaternion.identity);
        AnimOb.transform.SetParent(g.transform);
        Vector2 s = AnimOb.transform.localPosition;
        //设参数偏移
        AnimOb.transform.localPosition = new Vector2(s.x + 30, s.y - 30);
    }

    void DisplayHandSlow(GameObject g) {

        AnimOb = Instantiate(Resources.Load<GameObject>("Prefabs/guide/action"), g.transform.position, Quaternion.identity);
        AnimOb.transform.SetParent(g.transform);
        Vector2 s = AnimOb.transform.localPosition;
        //设参数偏移
        AnimOb.transform.localPosition = new Vector2(s.x + 30, s.y );
    
    
    }
    public void HideHandAnim(GameObject g)
    {
        g.transform.GetChild(0).gameObject.SetActive(false);
        //演示格子上最后加的手势也隐藏
        g.transform.GetChild(g.transform.childCount - 1).gameObject.SetActive(false);
    }

    public void AddCube(GameObject g)
    {
        g.GetComponent<Image>().sprite = Resources.Load<Sprite>("Graphic/cubeLogic/new/dianguode");

    }

    public void removeCube(GameObject g)
    {
        g.GetComponent<Image>().sprite = Resources.Load<Sprite>("Graphic/cubeLogic/table_cube");
    }

    #endregion


}
