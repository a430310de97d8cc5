/*
 * On click, switches the parent's AudioSource to a clip loaded from Resources Voice/readVoice and
 * plays it. It then advances the StepController with "IfIsSame" and has the Step object close its
 * two buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class button2 : MonoBehaviour
{
    public bool data = true;
    public  StepController stepController;

    AudioSource AS;
    AudioClip[] AC;

    void Awake()
    {
        AS = transform.parent.GetComponent<AudioSource>();
        AC = Resources.LoadAll<AudioClip>("Voice/readVoice");

        stepController = FindObjectOfType<StepController>();
    }

    void Start()
    {
    }

    public void ChangeData() {
        data = false;
    }

    public void click() {
        print("dianle ");
        // Index 1 requires at least two clips to have been loaded from that folder.
        AS.clip = AC[1];
        DoEightStep();
        FindObjectOfType<Step>().CloseTwoButton();
    }
    void DoEightStep()
    {
        play();
        stepController.ExcuteNextStep("IfIsSame");
    }

    void next()
    {
        
    }
    void play()
    {
        AS.Play();
    }
}
