/*
 * Fills one leaderboard row from a UserData record: the rank number, the player name, an optional
 * movement marker and a score label built by GameManager.DealDanTitleForShow. SetModel does all
 * the work and calls setTop to enlarge and recolor the rank text for places one to three.
 */
using UnityEngine;
using UnityEngine.UI;


public class scoreCell : MonoBehaviour
{
    public Text NameText;
    public Text ScoreText;
    public Text Order;

    public void SetModel(int upOrDown, UserData data, int num)
    {
        string dan = "";
        string dan_pre = "";
        int starNum = 1;
        // FindObjectOfType searches the scene on every call; its myName is compared with the row's
        // name so the player's own row is tinted magenta.
        BoardView boardView = FindObjectOfType<BoardView>();
        GameManager.DealDanTitleForShow(data.score, out dan, out dan_pre, out starNum);
        Order.text = num + "";
        setTop(num);
        NameText.text = data.userName;
        if (data.userName == boardView.myName)
        {
            GetComponent<Image>().color = Color.magenta;
        }
        // The first child must hold an Image; it is hidden first, so any upOrDown value other than
        // -1 or 1 leaves no marker shown.
        Image upOrDownHead = transform.GetChild(0).GetComponent<Image>();

        upOrDownHead.gameObject.SetActive(false);
        switch (upOrDown)
        {
            case -1:
                upOrDownHead.gameObject.SetActive(true);
                upOrDownHead.sprite = Resources.Load<Sprite>("Graphic/rank/xia");
                break;
            case 1:
                upOrDownHead.gameObject.SetActive(true);
                upOrDownHead.sprite = Resources.Load<Sprite>("Graphic/rank/shang");

                break;
        }

        // Below 800 the label joins both dan parts, such as "A_B ×3"; from 800 up only "A ×3" is
        // shown.
        if (data.score < 800)
        {
            ScoreText.text = dan + "_" + dan_pre + " ×" + starNum;
        }
        else
        {
            ScoreText.text = dan + " ×" + starNum;
        }
    }

    /// <summary>
    /// Sizes are added to the current fontSize rather than set, so calling this twice on the same
    /// row enlarges the text again.
    /// </summary>
    private void setTop(int num)
    {
        if (num > 3)
            return;
        else
        {
            switch (num)
            {
                case 1:
                    Order.fontSize = Order.fontSize + 20;
                    Order.color = Color.red;
                    break;
                case 2:
                    Order.fontSize = Order.fontSize + 14;
                    Order.color = new Color32(244, 96, 108, 255);
                    break;
                // Only num above 3 returns early, so 3 and also 0 or negative numbers land here
                // and get +5.
                default:
                    Order.fontSize = Order.fontSize + 5;
                    Order.color = new Color32(130, 58, 32, 255);
                    break;
            }
        }
    }


}
