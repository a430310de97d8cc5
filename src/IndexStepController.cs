/*
 * Shows the child Step objects one at a time: Awake collects them in child order, ExcuteStep hides
 * every child, activates one and runs its Excute, and ExcuteNextStep advances only when given the
 * current step's event name.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndexStepController : MonoBehaviour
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
        steps = new Step[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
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
        // Out-of-range indices return before anything is hidden.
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

        // Advances only when the caller passes the current step's exact event name, and never
        // past the last step.
        if (step_current < steps.Length && EventName == steps[step_current].EventName)
        {
            // After the last step step_current becomes steps.Length, ExcuteStep ignores it, and
            // the guard above then blocks every later call.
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
