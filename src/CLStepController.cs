using UnityEngine;

/// <summary>
/// Runs the guide steps held by its child objects. A step's index is its child's position, so
/// reordering children reorders the tutorial.
/// </summary>
public class CLStepController : MonoBehaviour
{
    private Step[] steps;
    public int step_current;
    public Canvas canvas;
    public MainGuide mainguide;
    public Vector3 startCenter;
    void Awake()
    {
        StepInit();
        canvas = transform.parent.GetComponent<Canvas>();
        mainguide = GetComponent<MainGuide>();
    }


    void StepInit()
    {
        steps = new Step[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            // A child without a Step component leaves a null entry here.
            steps[i] = transform.GetChild(i).GetComponent<Step>();
        }
    }


    public void ExcuteStep(int i)
    {
        // An out-of-range index returns before anything is hidden, so the step already showing
        // stays on screen.
        if (i < 0 || i >= steps.Length)
        {
            return;
        }
        HideAllStep();
        steps[i].gameObject.SetActive(true);
        step_current = i;
        steps[i].Excute();
    }

    public void ExcuteNextStep(string EventName)
    {
        // Only the current step's own event name advances the guide, so a late or repeated
        // callback cannot skip a step. After the last step nothing is left to advance.
        if (step_current < steps.Length && EventName == steps[step_current].EventName)
        {
            step_current++;
            ExcuteStep(step_current);
        }
    }


    public void HideAllStep()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }


}
