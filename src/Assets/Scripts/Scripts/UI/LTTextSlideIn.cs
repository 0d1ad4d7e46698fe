/*
 * Slides a UI element's local position between startPos and endPos and fades its Graphic alpha in
 * step, after an optional start delay. Awake fixes the distance and an acceleration for the chosen
 * mode. reset, startIntro and startOutro set the direction, and Update drives slide each frame
 * while the state is Intro or Outro. slide turns elapsed time into a progress fraction and
 * interpolates position and alpha by it. On reaching 1 it snaps to the end, sets Show or Hide and
 * disables the component until the next start.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 控制UI元素的移动动画，但是不需要知道它的具体路径（把路径要求变成起始点和终点就是了）
/// Image太麻烦了。还是用text吧，
/// </summary>
[AddComponentMenu("LTUI/Anima/LTTextSlideIn")]
public class LTTextSlideIn : MonoBehaviour
{
    public enum STATUS
    {
        Intro,
        Outro,
        Hide,
        Show
    }

    public enum SLIDEMODE
    {
        TIME,
        DISTANCE,
        ACCELERATE
    }

    public Vector3 startPos;
    public Vector3 endPos;
    public float timeToStart;
    public float timeCount;
    public float startSpeed;
    public float maxSpeed;
    public float startAlpha = 0.0f;
    public float endAlpha = 1f;
    public bool resetOnEnable = true;
    public bool startOnEnable = false;

    public STATUS mStatus = STATUS.Hide;
    public SLIDEMODE mSlideMode = SLIDEMODE.TIME;

    private Vector3 difference;

    private float startTime;

    private float elapsedTime;

    private float slideAcceleration;

    private float destAlpha;

    private Vector3 destPos;

    private float oriAlpha;

    private Vector3 oriPos;

    private float distance;

    private Graphic widget;

    private float speed;  // current speed

    private bool starting;  // startIntro/startOutro are enabling this component

    void Awake()
    {
        // The acceleration is derived only once, here, so later changes to startPos, endPos, the
        // speeds, timeCount or mSlideMode do not affect it.
        distance = (endPos - startPos).sqrMagnitude;
        distance = Mathf.Sqrt(distance);
        startTime = timeToStart;
        widget = GetComponent<Graphic>();
        // 匀加速运动啥的
        switch (mSlideMode)
        {
            case SLIDEMODE.TIME:
                // a = (V2 - V1)/t
                slideAcceleration = (maxSpeed - startSpeed) / timeCount;
                break;
            // Example: distance 100, startSpeed 10 and timeCount 2 give a = 2*(100 - 20)/4 = 40,
            // so slide reaches offset 100 exactly at t = 2. ACCELERATE leaves the acceleration at
            // 0, which gives a constant startSpeed.
            case SLIDEMODE.DISTANCE:
                // s = v0 * t + 0.5*a*(t^2)   计算出需要匀加速运动完成的距离，由外界量化出需要在timeCount的时间到达这么远
                // a = 2*(s - v0*t)/(t^2)
                slideAcceleration = 2 * (distance - startSpeed * timeCount) / Mathf.Pow(timeCount, 2);
                break;
            default:
                break;
        }
    }

    void OnEnable()
    {
        if (resetOnEnable)
            reset();
        // startIntro enables the component itself, and the starting flag keeps this OnEnable from
        // switching it straight back off.
        if (startOnEnable)
            startIntro();
        else if (!starting)
            enabled = false;
    }

    void Update()
    {
        switch (mStatus)
        {
            case STATUS.Intro:
            case STATUS.Outro:
                slide();
                break;
            default:
                break;
        }
    }

    void reset()
    {
        speed = startSpeed;
        // The start delay is restored only here and in Awake, while startIntro and startOutro
        // leave it spent.
        startTime = timeToStart;
        elapsedTime = 0;

        destPos = endPos;
        oriPos = startPos;
        destAlpha = endAlpha;
        oriAlpha = startAlpha;

        mStatus = STATUS.Hide;
    }

    void slide()
    {
        float deltaTime = Time.deltaTime;
        if (startTime > 0)
        {
            startTime = startTime - deltaTime;
            return;
        }

        elapsedTime += deltaTime;
        Vector3 pos;
        float alpha;
        float progress;

        if (mSlideMode == SLIDEMODE.TIME)
        {
            speed = speed + slideAcceleration * deltaTime;
            // Progress reaches 1 once speed times elapsed time equals timeCount, and an outro
            // begins this from maxSpeed.
            progress = speed * elapsedTime / timeCount;
        }
        else
        {
            float moveOffSet = startSpeed * elapsedTime + slideAcceleration * Mathf.Pow(elapsedTime, 2) / 2;
            progress = moveOffSet / distance;
        }

        pos = Vector3.Lerp(oriPos, destPos, progress);
        alpha = Mathf.Lerp(oriAlpha, destAlpha, progress);
        // Lerp clamps its factor to 0..1, so any overshoot is absorbed; here the end values are
        // written exactly and the component disables itself.
        if (Mathf.Abs(progress) >= 1)
        {
            transform.localPosition = destPos;
            if (widget != null)
            {
                // A duration of zero sets the alpha at once, and it ignores the time scale.
                widget.CrossFadeAlpha(destAlpha, 0, true);
            }
            if (mStatus == STATUS.Intro)
            {
                mStatus = STATUS.Show;
            }
            else if (mStatus == STATUS.Outro)
            {
                mStatus = STATUS.Hide;
            }
            enabled = false;
        }
        else
        {
            transform.localPosition = pos;
            if (widget != null)
            {
                widget.CrossFadeAlpha(alpha, 0, true);
            }
        }
    }

    public void startIntro()
    {
        // Setting enabled runs OnEnable before starting is cleared, which with resetOnEnable
        // resets the state first; the fields below then override it.
        starting = true;
        enabled = true;
        starting = false;
        mStatus = STATUS.Intro;
        elapsedTime = 0;

        destPos = endPos;
        destAlpha = endAlpha;
        oriPos = startPos;
        oriAlpha = startAlpha;

        speed = startSpeed;

        difference = destPos - oriPos;
        transform.localPosition = oriPos;
        if (widget != null)
        {
            widget.CrossFadeAlpha(oriAlpha, 0, true);
        }
    }

    public void startOutro()
    {
        starting = true;
        enabled = true;
        starting = false;
        mStatus = STATUS.Outro;
        elapsedTime = 0;

        destPos = startPos;
        destAlpha = startAlpha;
        oriPos = endPos;
        oriAlpha = endAlpha;

        speed = maxSpeed;

        difference = destPos - oriPos;
        transform.localPosition = oriPos;
        if (widget != null)
        {
            widget.CrossFadeAlpha(oriAlpha, 0, true);
        }
    }
}
