/*
 * Sends the player to the last scene in GameManager.CurrentRankGames, or stays when that list is
 * empty.
 */
using UnityEngine;

/// <summary>
/// 过渡场景 进入本次排位赛的下一个游戏
/// </summary>
public class scene0 : MonoBehaviour
{
    void Start()
    {
        //没有进行排位赛时留在这里
        if (GameManager.CurrentRankGames.Count > 0)
        {
            GameManager.goToTheScene(GameManager.CurrentRankGames[GameManager.CurrentRankGames.Count - 1]);
        }
    }
}
