/*
 * Plays a sprite sequence on a UI Image from a coroutine, waiting intervals[i] before showing
 * clip[i] and resizing the Image to that sprite. Callers run StartAnimation with StartCoroutine.
 * With isLoop set it never ends; otherwise it calls onFinished, which Awake extends to destroy the
 * object when destroyOnFinished is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]//确保关联有SpriteRenderer组件
public class SpriteAnimation :MonoBehaviour {
    private bool isInited = false;//是否已初始化
    public Sprite[] clip;//要显示动画的关键帧
    /// <summary>
    /// Needs at least clip.Length entries, because intervals[i] is the wait before clip[i] appears.
    /// </summary>
    public float[] intervals;//两帧之间的出现的时间间隔
    public float interval;//图片滚动时间
    public bool isLoop;//是否循环显示
    public bool destroyOnFinished;//显示完毕后是否自动销毁
    public OnFinished onFinished;//外部播放完毕响应函数

    public delegate void OnFinished();

    [SerializeField]
    private UnityEngine.UI.Image animTargetImage;//显示动画的image组件

    void Awake()
    {
        
        // This flag is read only at Awake, so setting it later adds no destroy handler.
        if(destroyOnFinished)
        {
            onFinished += () => {
                Destroy(gameObject);
            };
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// 开始动画函数
    /// </summary>
    public IEnumerator StartAnimation()
    {
        if (!isInited)
        {
            isInited = true;
        }
        // With three frames, it shows them after waits of intervals[0], intervals[1] and
        // intervals[2], then leaves the loop.
        currentClip = 0;
        while (true)
        {
            if (currentClip < clip.Length)
            {
                yield return new WaitForSeconds(intervals[currentClip]);
            }
            if (currentClip >= clip.Length)
            {
                // When looping, frame 0 waits intervals[0] again, and onFinished is never called.
                if (isLoop)
                {
                    currentClip = 0;
                    continue;
                }
                else
                {
                    break;
                }
            }
            animTargetImage.sprite = clip[currentClip];
            animTargetImage.SetNativeSize();
            ++currentClip;
        }
        if (onFinished != null)
        {
            onFinished();
        }
    }


    public IEnumerator resetMain(float f_time)
    {
        yield return new WaitForSeconds(f_time);

        yield return null;
    }
    private int currentClip; // 当前的关键帧
}
