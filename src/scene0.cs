using UnityEngine;

/// <summary>
/// 过渡场景 进入本次排位赛的下一个游戏
/// </summary>
public class scene0 : MonoBehaviour
{
    void Start()
    {
        GameManager.goToTheScene(GameManager.CurrentRankGames[GameManager.CurrentRankGames.Count - 1]);
    }
}
