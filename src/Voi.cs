/*
 * Mirrors Pos for the voice-answer object: it plays the same click sound, picks the controller the
 * same way, and scores clicks gated by VoiClickAble. Its results go to the Voi counters and VoiYes
 * flag. The displayed right and wrong totals add in the Pos counters, so both scripts keep one
 * shared score label current.
 */
using UnityEngine;
using UnityEngine.UI;

public class Voi : MonoBehaviour {
    public AudioSource ad;
    public AudioClip ac;

    main_rank rank;
    Novice_rank novice;
    main practice;

    //一开始就加载
    void Awake()
    {
        ad = this.GetComponent<AudioSource>();
        ac = Resources.Load<AudioClip>("Voice/dianj");
    }

    void Start () {
        // A main found here wins over the ranked controllers, because OnMouseDown tests practice
        // first.
        practice = FindObjectOfType<main>();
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
        ad.Play();
        if (practice != null)
        {
            if (practice.VoiClickAble())
            {
                DealClickPractice();
            }
            // Returning here keeps practice clicks from reaching the ranked controllers.
            return;
        }
        if (rank != null)
        {
            if (rank.VoiClickAble())
            {
                DealClickRank();
            }
        }
        else
        {
            if (novice.VoiClickAble())
            {
                DealClickNovice();
            }
        }
    }


    void DealClickRank()//全局
    {
        // VoiClickNum counts every scored voice click, whatever the result.
        main_rank.VoiClickNum++;
        if (main_rank.VoiYes)
        {
            // Clearing VoiYes means only the first accepted click per true flag scores as right.
            main_rank.VoiYes = false;
            main_rank.rightVoi++;
            // The sum order differs from Pos, but the total is the same: rightVoi 1 and rightPos 4
            // display "5".
            GameObject.FindGameObjectWithTag("rightScore").GetComponent<Text>().text = (main_rank.rightVoi + main_rank.rightPos) + "";
        }
        else
        {
            main_rank.wrongVoi++;
            GameObject.FindGameObjectWithTag("wrongScore").GetComponent<Text>().text = (main_rank.wrongVoi + main_rank.wrongPos) + "";
        }
    }
    void DealClickNovice()
    {
        Novice_rank.VoiClickNum++;
        if (Novice_rank.VoiYes)
        {
            Novice_rank.VoiYes = false;
            Novice_rank.rightVoi++;
            GameObject.FindGameObjectWithTag("rightScore").GetComponent<Text>().text = (Novice_rank.rightVoi + Novice_rank.rightPos) + "";
        }
        else
        {
            Novice_rank.wrongVoi++;
            GameObject.FindGameObjectWithTag("wrongScore").GetComponent<Text>().text = (Novice_rank.wrongVoi + Novice_rank.wrongPos) + "";
        }
    }
    void DealClickPractice()//练习
    {
        main.VoiClickNum++;
        if (main.VoiYes)
        {
            main.VoiYes = false;
            main.rightVoi++;
            // This writes the same combined total as Pos does, through the main instance's Text
            // fields.
            practice.right.text = (main.rightPos + main.rightVoi) + "";
        }
        else
        {
            main.wrongVoi++;
            practice.wrong.text = (main.wrongPos + main.wrongVoi) + "";
        }
    }
}
