/*
 * Same step sequencing as IndexStepController, except that the last two children are buttons left
 * out of the step array yet still hidden by HideAllStep.
 */
using UnityEngine;
using UnityEngine.UI;
//整体引导的控制器 直接运行控制不同阶段操作执行  包括放新按钮颜色变 之前按钮颜色变；
public class StepController : MonoBehaviour
{
    void Awake()
    {
        StepInit();
        canvas = transform.parent.GetComponent<Canvas>();
        mainguide = GetComponent<MainGuide>();
    }

    void Start()
    {

    }
    void StepInit()
    {
        //最后两个子物体是按钮，不算作步骤
        steps = new Step[transform.childCount-2];
        for (int i = 0; i < transform.childCount-2; i++)
        {
            steps[i] = transform.GetChild(i).GetComponent<Step>();
        }
    }


    private Step[] steps;
    public int step_current;
    public Canvas canvas;
    public MainGuide mainguide;
    public Vector3 startCenter;
    public void ExcuteStep(int i)
    {
        if (i < 0 || i >= steps.Length)
        {
            return;
        }
        HideAllStep();
        steps[i].gameObject.SetActive(true);
        step_current = i;
        steps[i].Excute();
    }


    /// <summary>
    /// 判断是否执行下一步
    /// </summary>
    /// <param name="EventName"></param>
    public void ExcuteNextStep(string EventName)
    {
        //步骤事件名字对了 才会执行
        if (step_current < steps.Length && EventName == steps[step_current].EventName)
        {
            // Past the last step step_current equals steps.Length; ExcuteStep ignores it and the
            // guard above stops further advances.
            step_current++;
            ExcuteStep(step_current);
        }
    }


    public void HideAllStep()
    {
        //隐藏所有子物体，包括两个按钮
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }


}
