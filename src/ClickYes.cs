/*
 * Defers a tap to the next frame: DealClick finds the controller and voice guide and sets a flag;
 * Update clears it, logs the step index and calls VeryNice only at step index 9.
 */
using UnityEngine;

public class ClickYes : MonoBehaviour
{
    private bool data;
    public CLStepController stepController;
    public VoiceLogicGuide voiceLogicGuide;


    public void DealClick()
    {
        stepController = FindObjectOfType<CLStepController>();
        voiceLogicGuide = FindObjectOfType<VoiceLogicGuide>();

        data = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (data)
        {
            data = false;
            print(stepController.step_current);
            if (stepController.step_current == 9)
            {
                voiceLogicGuide.VeryNice();
            }

        }
    }

}
