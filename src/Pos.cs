/*
 * Plays a click sound whenever the position-answer object is clicked, then scores the click as a
 * position answer when the active mode's controller allows it. The controller is looked up once at
 * Start. A main component, if one is in the scene, takes precedence over main_rank or Novice_rank,
 * which are chosen by rating. Scores go into static counters on the controller's class, which Voi
 * updates as well. A correct click clears PosYes, so a repeat click that gets past PosClickAble is
 * counted as wrong.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pos : MonoBehaviour
{
    public AudioSource ad;
    public AudioClip ac;

    main_rank rank;
    Novice_rank novice;
    main practice;

    //一开始就加载
    void Awake()
    {
        ad = this.GetComponent<AudioSource>();
        // The clip is loaded by its Resources path in Awake, so it is ready before any click;
        // OnMouseDown assigns it to the source each time.
        ac = Resources.Load<AudioClip>("Voice/dianj");
    }

    void Start()
    {
        // This lookup is checked first in OnMouseDown, so a main in the scene overrides whichever
        // ranked controller is found below.
        practice = FindObjectOfType<main>();
        // A rating of 100 or more selects main_rank; below that, Novice_rank. Exactly one of rank
        // and novice is set.
        if (GameManager.GetElo("NBackRank") >= 100)
        {
            rank = FindObjectOfType<main_rank>();
        }
        else
        {
            novice = FindObjectOfType<Novice_rank>();
        }
    }

    void OnMouseDown()
    {
        ad.clip = ac;
        // The sound plays on every click, including clicks that are not scored.
        ad.Play();
        if (practice != null)
        {
            if (practice.PosClickAble())
            {
                DealClickPractice();
            }
            // Returning here keeps practice clicks from ever reaching the ranked controllers.
            return;
        }
        // Null rank means the rating was below 100, so novice is expected to be in the scene.
        if (rank != null)
        {
            if (rank.PosClickAble())
            {
                DealClickRank();
            }
        }
        else
        {
            if (novice.PosClickAble())
            {
                DealClickNovice();
            }
        }
    }


    void DealClickRank()//全局
    {
        // PosClickNum counts every scored click, right or wrong.
        main_rank.PosClickNum++;
        if (main_rank.PosYes)
        {
            main_rank.PosYes = false;
            main_rank.rightPos++;
            // The shown total combines position and voice hits: for example, rightPos 3 and
            // rightVoi 2 display "5". The label is found by tag on each click.
            GameObject.FindGameObjectWithTag("rightScore").GetComponent<Text>().text = (main_rank.rightPos + main_rank.rightVoi) + "";
        }
        else
        {
            main_rank.wrongPos++;
            GameObject.FindGameObjectWithTag("wrongScore").GetComponent<Text>().text = (main_rank.wrongPos + main_rank.wrongVoi) + "";
        }
    }
    void DealClickNovice()
    {
        Novice_rank.PosClickNum++;
        if (Novice_rank.PosYes)
        {
            Novice_rank.PosYes = false;
            Novice_rank.rightPos++;
            GameObject.FindGameObjectWithTag("rightScore").GetComponent<Text>().text = (Novice_rank.rightPos + Novice_rank.rightVoi) + "";
        }
        else
        {
            Novice_rank.wrongPos++;
            GameObject.FindGameObjectWithTag("wrongScore").GetComponent<Text>().text = (Novice_rank.wrongPos + Novice_rank.wrongVoi) + "";
        }
    }
    void DealClickPractice()//练习
    {
        main.PosClickNum++;
        if (main.PosYes)
        {
            main.PosYes = false;
            main.rightPos++;
            // Practice mode writes to the Text fields held by the main instance rather than
            // finding the labels by tag.
            practice.right.text = (main.rightPos + main.rightVoi) + "";
        }
        else
        {
            main.wrongPos++;
            practice.wrong.text = (main.wrongPos + main.wrongVoi) + "";
        }
    }
}
