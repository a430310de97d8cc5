/*
 * Writes a fixed table of three named bands, each a {min, max} pair, to a JSON file in the
 * streaming assets folder, seeds default player preferences, then reads back the bounds of the
 * player's stored band. Awake must run first: it writes the file and sets the path that Start
 * reads.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using LitJson;

public class NBGameManager : MonoBehaviour
{
    public static int nb_elo;
    public static List<int> dan_nb;
    string path_NBdan;
    string name_dan;
    string data_dan;
    void Awake()
    {
        dan_nb = new List<int>();

        Dictionary<string, int[]> dan = new Dictionary<string, int[]>();

        // The three bands are 0–99, 100–199 and 200–299.
        dan.Add("生铁", new int[] { 0, 99 });
        dan.Add("青铜", new int[] { 100, 199 });
        dan.Add("白银", new int[] { 200, 299 });

        //json  构造
        path_NBdan = Application.streamingAssetsPath + "/dan_nb.json";
        string data_ = JsonMapper.ToJson(dan);

        if (!File.Exists(path_NBdan))
        {
            File.CreateText(path_NBdan).Dispose();
        }
        // The file is rewritten on every Awake, so this table always replaces its contents.
        File.WriteAllText(path_NBdan, data_);



        //玩家数据
        if (PlayerPrefs.GetString("user") == "")
        {
            // With no stored user, the player starts at level 1 with the second key, so lookups by
            // that key find an entry.
            PlayerPrefs.SetInt("lev", 1);
            PlayerPrefs.SetString("user", "青铜");
        }





        if (PlayerPrefs.GetInt("nb_elo") < 0)
        {
            PlayerPrefs.SetInt("nb_elo", 0);
        }

        name_dan = PlayerPrefs.GetString("user");



    }
    private void Start()
    {
        data_dan = File.ReadAllText(path_NBdan);

        JsonData json = JsonMapper.ToObject(data_dan);
        int elo_value = PlayerPrefs.GetInt("nb_elo", 0);
        nb_elo = elo_value < 0 ? 100 : elo_value;

        print("当前elo" + nb_elo);

        string user = PlayerPrefs.GetString("user");
        print(user);
        if (user != "")
        {
            foreach (var item in json[user])
            {
                print(item);
                // For the default key this adds 100, then 199.
                dan_nb.Add(int.Parse(item.ToString()));
            }
        }
    }

    public static int[] GetDan_border()
    {
        string path_NBdan = Application.streamingAssetsPath + "/dan_nb.json";
        string name_dan = PlayerPrefs.GetString("user");
        JsonData json = JsonMapper.ToObject(File.ReadAllText(path_NBdan));
        int min = int.Parse(json[name_dan][0].ToString());
        int max = int.Parse(json[name_dan][1].ToString());
        return new int[] { min, max };
    }
}
