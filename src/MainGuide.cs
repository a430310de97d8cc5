/*
 * Drives a full-screen mask Image whose material cuts a rectangular or circular hole around a
 * target RectTransform. GuideBase converts the target's corners to canvas-local coordinates and
 * stores a centre plus half width and height; Guide applies the hole at once or slides its centre,
 * ToGuide shrinks it from a scaled size, and Update animates both. IsRaycastLocationValid lets
 * clicks reach only the hole. Start must have fetched mask and canvas before the first guide call.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MainGuide : MonoBehaviour, ICanvasRaycastFilter
{
    void Awake()
    {
        GameManager.Hide(gameObject);
    }

    void Start()
    {
        mask = GetComponent<Image>();
        canvas = transform.parent.GetComponent<Canvas>();
    }

    public void Guide(RectTransform target, Material material,TranslateType translateType = TranslateType.Direct,GuideType guideType = GuideType.Rect,float translateTime = 1)
    {
        GuideBase(target, material, translateType, translateTime);

        //guideType 是矩形还是圆的  RectSlider 是矩形半径 CircleSlider是圆的半径
        if (guideType == GuideType.Rect)
        {
            material.SetFloat("_SliderX", width);
            material.SetFloat("_SliderY", height);
            return;
        }
        // The radius is the half-diagonal, so the circle reaches the rect's corners: half sizes 30
        // and 40 give 50.
        r = Mathf.Sqrt(width * width + height * height);
        material.SetFloat("_Slider", r);
    }

    private void GuideBase(RectTransform target, Material material, TranslateType translateType = TranslateType.Direct, float translateTime = 1)
    {
        //translateType  Direct 指向时直接中心位移过去  Slow 缓慢位移
        this.target = target;
        // Unity returns corners as bottom-left, top-left, top-right, bottom-right, so 0 and 3 span
        // the width and 0 and 1 the height; corners at x -100..100 and y -50..50 give centre
        // (0,0), width 100, height 50.
        target.GetWorldCorners(targetCorners);
        for (int i = 0; i < targetCorners.Length; i++)
        {
            targetCorners[i] = WorldToScreenPoint(canvas, targetCorners[i]);
        }
        center.x = ((targetCorners[0].x + targetCorners[3].x) / 2);
        center.y = ((targetCorners[0].y + targetCorners[1].y) / 2);
        width = (targetCorners[3].x - targetCorners[0].x) / 2;
        height = (targetCorners[1].y - targetCorners[0].y) / 2;

        this.material = material;

        stepController = GetComponent<IndexStepController>();

        //根据 平移样式 不同位移
        switch (translateType)
        {
            case TranslateType.Direct:
                material.SetVector("_Center", center);
                // Remembering the centre lets a later Slow call start sliding from here.
                startCenter = center;
                break;
            case TranslateType.Slow:
                // Slow keeps the old centre for now; Update lerps it to the new one over
                // translateTime seconds.
                material.SetVector("_Center", startCenter);
                isMoving = true;
                centerTimer = 0;
                centerTime = translateTime;
                break;
            default:
                break;
        }

        mask.material = this.material;
    }

    public void ToGuide(RectTransform target, Material material, float time = 1, float scale = 2, GuideType guideType = GuideType.Rect)
    {
        isScaling = true;
        this.time = time;
        // GuideBase runs with its default Direct move, so the centre jumps and only the size
        // animates.
        GuideBase(target, material);
        this.guideType = guideType;

        if (guideType == GuideType.Rect)
        {
            // With scale 2 the hole starts at twice the half sizes and Update lerps it down to
            // width and height.
            scaleW = width * scale;
            scaleH = height * scale;
            return;
        }
        r = Mathf.Sqrt(width * width + height * height);
       
        scaleR = r * scale;
    }

    public Vector2 WorldToScreenPoint(Canvas canvas, Vector3 world)
    {
        //识别 屏幕里面的3个 识别
        Vector2 screenP = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, world);
        Vector2 point;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(canvas.GetComponent<RectTransform>(), screenP, canvas.worldCamera, out point);
        return point;
    }


    // Update is called once per frame
    void Update()
    {
        if (isScaling)
        {
            // Progress grows by deltaTime/time, so time 1 takes about a second; Lerp clamps t, so
            // the last frame lands exactly on width, height or r.
            timer += Time.deltaTime * (1 / time);

            //Lerp 插值函数
            if (guideType == GuideType.Rect)
            {
                material.SetFloat("_SliderX", Mathf.Lerp(scaleW, width, timer));
                material.SetFloat("_SliderY", Mathf.Lerp(scaleH, height, timer));
            }
            else
            {
                material.SetFloat("_Slider", Mathf.Lerp(scaleR, r, timer));
            }
            if (timer >= 1)
            {
                timer = 0;
                isScaling = false;
            }
        }
        if (isMoving)
        {
            centerTimer += Time.deltaTime * (1 / centerTime);
            material.SetVector("_Center", Vector3.Lerp(startCenter, center, centerTimer));
            if (centerTimer >= 1)
            {
                // The reached centre becomes the start for the next Slow move.
                startCenter = center;
                centerTimer = 0;
                isMoving = false;
            }
        }
    }

    //补偿区域，可以任意的地方点击
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        if (target == null)
        {
            return true;
        }
        // Returning false inside the target lets the click fall through the mask to the control
        // beneath; everywhere else the mask blocks, and with no target it blocks everywhere.
        return !RectTransformUtility.RectangleContainsScreenPoint(target, sp);
    }

    public Material materialRect;
    public Material materialCircle;
    public Material material;
    public Vector3 center;
    public Vector3[] targetCorners = new Vector3[4];
    public IndexStepController stepController;

    public float width;
    public float height;
    public float r;
    public float scaleR;
    public float scaleW;
    public float scaleH;
    public float time;
    public float timer;
    public bool isScaling;
    public Vector3 startCenter;

    private float centerTimer;
    private float centerTime;
    private bool isMoving;

    private GuideType guideType;
    public RectTransform target;
    public Canvas canvas;
    public Image mask;
}
