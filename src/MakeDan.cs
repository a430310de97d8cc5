/*
 * Shows the player's master dan at the end of a ranked round and then returns to the start scene.
 * Start draws the previous master score from Pre_elo_master, then a coroutine waits three seconds,
 * calls ShowDan, waits five more and loads "start". When a round is pending, ShowDan averages the
 * round's game scores into elo_master, uploads it, redraws the title, stars and emblem, plays a
 * voice clip that compares the new score with the old, and stores the new score as the next
 * previous value.
 */
using LitJson;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class MakeDan : MonoBehaviour
{
    public Material myMaterial;
    public AudioSource AS;
    public AudioClip AC;
    public string username;
    public int elo;
    public int elo_pre;
    void Awake()
    {
        username = PlayerPrefs.GetString("userName");
    }
    void Start()
    {
        AS = GetComponent<AudioSource>();

        elo_pre = PlayerPrefs.GetInt("Pre_elo_master");
        // A 0 means no previous score was saved; using 1 keeps MakeAboutDan from returning early
        // and shows the lowest band.
        elo_pre = elo_pre == 0 ? 1:elo_pre;
        MakeAboutDan(elo_pre);
        StartCoroutine(ShowDanAndReturn());
    }

    public void ShowDan() {
        if (PlayerPrefs.GetInt("HasRank") == 1 && PlayerPrefs.GetInt("ISFinishRank") == 0)
        {
            // HasRank is reset first, so the round is scored only once.
            PlayerPrefs.SetInt("HasRank",0);
            showDanMessage(true);
            float elo_aver = 0;
            foreach (string item in GameManager.CurrentRankGames)
            {
                elo_aver += PlayerPrefs.GetInt("elo_" + item);
            }
            if (elo_aver < 0) { elo_aver = 0; }
            // Example: scores of 120, 135 and 141 average to 132. A negative total is clamped to
            // 0, which MakeAboutDan then skips.
            elo = Mathf.RoundToInt(elo_aver / GameManager.CurrentRankGames.Count);
            PlayerPrefs.SetInt("elo_master",elo);
            sendEloToWeb(elo);
            MakeAboutDan(elo);
            AddVoice();
            // Runs after AddVoice, which still needs the old elo_pre.
            GameManager.setPreElo();
        }
        
    }

    public void AddVoice() {
        // Stars are 5 points wide, so comparing remainders mod 5 shows whether a star boundary was
        // crossed. Going up from 132 to 136 (remainders 2 and 1) crosses 135 and plays the jiaxing
        // clip, while 132 to 134 does not. Going down from 136 to 133 (remainders 1 and 3) crosses
        // 135.
        int elo_last = elo % 5;
        int elo_pre_last = elo_pre % 5;
        
        if (elo > elo_pre)
        {

            if (elo_last <= elo_pre_last || elo - elo_pre > 5)
            {
                AC = Resources.Load<AudioClip>("Voice/DanShow/jiaxing");
            }
            else {
                AC = Resources.Load<AudioClip>("Voice/DanShow/不变");
            }
            
        }
        else if(elo < elo_pre){
            if (elo_pre_last <= elo_last)
            {
                AC = Resources.Load<AudioClip>("Voice/DanShow/降");
            }
            else {
                AC = Resources.Load<AudioClip>("Voice/DanShow/不变");
            }
        }
        else{
            AC = Resources.Load<AudioClip>("Voice/DanShow/不变");
        }

        GameManager.SoundsShow(AS, AC);
    }

    public void sendEloToWeb(int elo) {
        
        //先查有没有这个名字,由 callBack 创建记录
        StartCoroutine(GameManager.GetNameAndScore(callBack));
        // The round and the guide end here, which lets GameManager.Update resume its regular
        // refresh.
        GameManager.isPlaying = false;
        //排位赛结束 引导也结束
        GameManager.isGuiding = false;
    }

    /// <summary>
    /// If the name already exists, it is deleted first and recreated in deleteCallBack, so the
    /// board keeps one row per name; both paths upload the elo field.
    /// </summary>
    public void callBack(List<UserData> datas)
    {
        foreach (var data in datas)
        {
            if (data.userName == username)
            {
                //删除成功后 deleteCallBack 再创建
                StartCoroutine(GameManager.DeleteNameAndScore(username, deleteCallBack));
                return;
            }
        }
        //没有这个名字才直接创建username，的记录
        StartCoroutine(GameManager.CreateNameAndScore(username, elo));
    }


    public void deleteCallBack(bool result)
    {
        if (result)
        {
            //如果删除成功就创建
            StartCoroutine(GameManager.CreateNameAndScore(username, elo));
        }
        else {
            // A failed delete is tried again until it succeeds.
            StartCoroutine(GameManager.DeleteNameAndScore(username, deleteCallBack));
        }
    }

    public void MakeAboutDan(int elo)
    {
        // A score of zero or less leaves the display unchanged.
        if (elo <= 0) { return; }
        GameManager.DealDanTitle(elo);
        string Dan = GameManager.GetDan("master");
        string pre = PlayerPrefs.GetString("name_pre");
        int starNum = PlayerPrefs.GetInt("starNum");

        if (Dan == "") { Dan = "平凡"; }
        GameObject danTitle = GameObject.FindGameObjectWithTag("段位");
        GameManager.MakeNamePreAndColor(pre, ref danTitle);
        Transform stars = GameObject.FindWithTag("stars").transform;
        int Childs = stars.childCount;

        // From 800 up the star count can exceed the number of icons, so it is shown as a number on
        // the first child and the other children are hidden.
        if (elo >= 800)
        {
            stars.GetComponentInChildren<Text>().text = "× " + starNum;
            for (int i = 1; i < Childs; i++)
            {
                stars.GetChild(i).gameObject.SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < Childs; i++)
            {
                GameObject Star = stars.GetChild(i).gameObject;
                // Below 800 the first starNum icons get myMaterial and the rest get none, which
                // highlights 1 to 4 stars.
                if (i < starNum)
                {
                    Star.GetComponent<Image>().material = myMaterial;
                }
                else
                {
                    Star.GetComponent<Image>().material = null;
                }
            }
        }

        // The emblem sprite path is built from the dan name plus " 1"; GetDan has already mapped
        // 最强先知 to 先知.
        GameObject.FindGameObjectWithTag("dan").GetComponent<Image>().sprite = Resources.Load<Sprite>("Graphic/index/" + Dan + " 1");
    }

    public void showDanMessage(bool to_show) {
        GameManager.setChildActive(GameObject.FindWithTag("stars").transform,to_show);

    }

    IEnumerator ShowDanAndReturn() {
        yield return new WaitForSeconds(3);
        ShowDan();
        yield return new WaitForSeconds(5);
        GameManager.goToTheScene("start");
    }
}
