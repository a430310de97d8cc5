/*
 * Defers a tap to the next frame: DealClick finds the controller and voice guide and sets a flag,
 * which Update clears, calling Right only while the current step index is 5.
 */
using UnityEngine;

public class ClickNo : MonoBehaviour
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
            if (stepController.step_current == 5)
            {
                voiceLogicGuide.Right();
            }

        }
    }


}
