using UnityEngine;
using UnityEngine.UI;

public class Step : MonoBehaviour
{
    public string EventName;
    public StepController stepController;
    private MainGuide mainguide;
    public RectTransform target;
    public GuideType guideType;
    public ChangeShapeType ChangeShape;
    public float time;
    public float scale;
    public TranslateType translateType;
    public float translateTime;
    public bool needSounds;
    public bool NBSounds_1;
    public bool NBSounds_2;
    public bool needBird;


    private Material material;
    private AudioSource AS;
    private AudioClip[] audioClips;
    private GameObject border_guide;//一个boder
    private GameObject[] birds;//3只鸟

    //播放声音时使用计数器
    private int soundCount;

    private GameObject[] buttons;//2个按钮  语音和NoG

    /// <summary>
    /// Audio is only set up when needSounds is on, and play1, play2 and playVoice all read AS and
    /// audioClips.
    /// </summary>
    void Awake()
    {
        //step需要时 获取 音频模块
        if (needSounds)
        {
            AS=transform.parent.GetComponent<AudioSource>();
            AS.playOnAwake = false;
            audioClips = Resources.LoadAll<AudioClip>("Voice/readVoice");
        }
    }
    public void Excute()
    {
        //两个恩比的语音中引用的birds
        if (needBird)
        {
            border_guide = GameObject.Find("Canvas/border_guide");
            
            //将3只鸟GameObject添加到数组
            birds = new GameObject[3];
            for (int i = 0; i < birds.Length; i++)
            {
                birds[i] = border_guide.transform.GetChild(i).gameObject;
            }

            DisplayBirds();
        }

        //NB语言引导
        if (NBSounds_1)
        {
            //0.5秒后开始调用，之后每2秒调用一次，播放次数够了后取消
            InvokeRepeating("playVoice",0.5f,2f);
        }

        if (NBSounds_2)
        {
            //播放正确错误按钮音
            Invoke("play1", 1f);
            Invoke("play2", 3);
        }

        // Steps without a target stop here, leaving the mask as it was.
        if (target == null)
        {
            return;
        }

        //材质是矩形 圆形 
        switch (guideType)
        {
            case GuideType.Rect:
                material = Resources.Load<Material>("Materials/guide/RectMat");
                break;
            case GuideType.Circle:
                material = Resources.Load<Material>("Materials/guide/CircleMat");
                break;
            default:
                break;
        }
        mainguide = transform.parent.GetComponent<MainGuide>();

        //ToDO 缩放引导 NoDO 直接或平移引导
        switch (ChangeShape)
        {
            case ChangeShapeType.ToDO:
                mainguide.ToGuide(target, material, time, scale, guideType);
                break;
            case ChangeShapeType.NoDO:
                mainguide.Guide(target, material, translateType, guideType, translateTime);
                break;
            
            default:
                break;
        }
    }


    private void DisplayBirds()
    {
        //两个恩比的语言引导，设置birds
        //展示3个birds
        Invoke("FirstBirdShow", 2f);
        Invoke("FirstBirdHide", 3f);
        Invoke("SecondBirdShow", 4f);
        Invoke("SecondBirdHide", 5f);
        Invoke("ThirdBirdShow", 6f);
    }

    private void FirstBirdShow()
    {
        GameManager.Show(birds[0].gameObject);
    }
    private void FirstBirdHide()
    {
        GameManager.Hide(birds[0].gameObject);
    }
    private void SecondBirdShow()
    {
        GameManager.Show(birds[1].gameObject);
    }
    private void SecondBirdHide()
    {
        GameManager.Hide(birds[1].gameObject);
    }
    private void ThirdBirdShow()
    {
        GameManager.Show(birds[2].gameObject);
    }


    public void play1()
    {
        AS.clip = audioClips[0];
        AS.Play();
    }

    //nblogic中提到的 文字出来声音出来的引导
    private void playVoice()
    {
        soundCount++;
        //SoundsShow 是播放声音的时间框架
        GameManager.SoundsShow(AS, audioClips[Random.Range(0, audioClips.Length)]);
        //循环出声次数  再说11个点的音频
        if (soundCount > 3) {
            // Calls run at 0.5, 2.5, 4.5 and 6.5 seconds; the fourth makes soundCount 4 and stops
            // the repeat. CancelInvoke with no arguments cancels every pending Invoke on this
            // component.
            CancelInvoke();
            stepController = FindObjectOfType<StepController>();
            // The three follow-up steps fire 4, 9 and 14 seconds after the last voice line, each
            // advancing only if the controller is still at the named step.
            Invoke("DoFifthStep", 4f);
        }
    }
    void DoFifthStep()
    {
        stepController.ExcuteNextStep("NB_VoiceShow");
        Invoke("DoSixthStep", 5f);
    }
    void DoSixthStep()
    {
        stepController.ExcuteNextStep("LetMeLearn");
        Invoke("DoSeventhStep", 5f);
    }
    void DoSeventhStep()
    {
        stepController.ExcuteNextStep("PleaseListen");
        //调用按钮
        OpenTwoButton();
    }
    void OpenTwoButton()
    {
        print("显示按钮");
        // These indices address button children kept out of the step array; the next HideAllStep
        // turns them off again.
        stepController.transform.GetChild(19).gameObject.SetActive(true);
        stepController.transform.GetChild(20).gameObject.SetActive(true);
    }
    public void CloseTwoButton()
    {
        // FindGameObjectsWithTag only returns active objects, so buttons already hidden are
        // skipped.
        buttons = GameObject.FindGameObjectsWithTag("TwoButton");


        foreach (GameObject button in buttons)
        {
            button.SetActive(false);
        }
    }





    public void play2()
    {
        AS.clip = audioClips[1];
        AS.Play();
    }
}
