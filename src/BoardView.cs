/*
 * Fills the leaderboard with one scoreCell per entry, as children of this object. If the high-rank
 * file exists, Start shows GameManager.NowRankDatas at once, with rise and fall marks against the
 * last compared order, saves this order as the new comparison, and fetches 100 rows only to
 * refresh the file. Otherwise it fetches 100 rows, shows them all marked 0 and saves them.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;


public class BoardView : MonoBehaviour
{
    public GameObject cellPrefab;

    private string path_HightRankDatas;

    private JsonData AllData;

    private JsonData AllRankCompareData;

    public string myName;

    //动态排行榜下玩家名字和分数的josn文件
    private string path_RankCompareDatas;

    private void Awake()
    {
        cellPrefab = Resources.Load<GameObject>("Prefabs/rankBoard/cell");
        GameManager.RanksceneOpen = true;
        myName = PlayerPrefs.GetString("userName");
    }

    void Start()
    {
        path_HightRankDatas = GameManager.path_HightRankDatas;

        path_RankCompareDatas = GameManager.path_RankCompareDatas;

        if (System.IO.File.Exists(path_HightRankDatas))
        {
            AllData = GameManager.NowRankDatas;
            // Must run before Show, which overwrites the comparison file with the order now shown.
            GetAllRankCompareData();
            Show(AllData);
            StartCoroutine(GameManager.GetScoreByRow(100, GetDataCallBack));
        }
        else {
            StartCoroutine(GameManager.GetScoreByRow(100,GetNameAndScoreCallBack));
        }
            
    }

    private void GetAllRankCompareData()
    {
        if (System.IO.File.Exists(path_RankCompareDatas))
        {
            System.IO.StreamReader streamReader = new System.IO.StreamReader(path_RankCompareDatas);
            string reader = streamReader.ReadToEnd();
            streamReader.Close();
            streamReader.Dispose();
            AllRankCompareData = JsonMapper.ToObject(reader);
        }
    }

    public void Show(JsonData datas)
    {
        List<UserData> dataList = new List<UserData>();
        dealData(datas, ref dataList);
        GameManager.saveData(dataList, path_RankCompareDatas);
    }

    void dealData(JsonData datas, ref List<UserData> datalist)
    {
        int rank = 0;
        foreach (JsonData datakv in datas)
        {
            // Ranks count from 1, in the order the JSON lists its entries.
            rank++;
            GameObject cell = Instantiate(cellPrefab, transform);
            string name = datakv["userName"].ToString();
            // The score is read through its text form, so a score that isn't an integer throws
            // FormatException.
            UserData userData = new UserData(name, int.Parse(datakv["score"].ToString()));
            int rankCompareIndex = ComparePreRankIndex(name, rank);
            cell.GetComponent<scoreCell>().SetModel(rankCompareIndex, userData, rank);
            datalist.Add(userData);
        }
    }


    /// <summary>
    /// Returns 1 when the player's earlier place is more than one below rank i, -1 when it is more
    /// than one above, else 0, also for a name not found; e.g. earlier 5 and now 2 gives 1, while
    /// earlier 3 and now 2 gives 0.
    /// </summary>
    int ComparePreRankIndex(string Uname, int i)
    {
        int pre_i = 0;
        if (AllRankCompareData == null) { return 0; }
        foreach (JsonData pre_datakv in AllRankCompareData)
        {
            pre_i++;
            if (pre_datakv["userName"].ToString() == Uname)
            {
                if (pre_i > i + 1)
                {
                    return 1;
                }
                else if (pre_i + 1 < i)
                {
                    return -1;
                }
                else
                    return 0;
            }
        }

        return 0;
    }

    private void GetDataCallBack(List<UserData> datas)
    {
        GameManager.saveData(datas, path_HightRankDatas);
    }

    public void GetNameAndScoreCallBack(List<UserData> datas)
    {
        foreach (var data in datas)
        {
            Instantiate(cellPrefab, transform).GetComponent<scoreCell>().SetModel(0, data,datas.IndexOf(data) + 1);
        }
        //存到本地中去
        GameManager.saveData(datas, path_HightRankDatas);
    }
}
