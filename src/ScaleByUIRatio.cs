using UnityEngine;

[ExecuteInEditMode]
public class ScaleByUIRatio : MonoBehaviour 
{
    public const float OriginRatio = 16 / 9.0f;
    public bool Inverse = false;

    public bool IsScaleX = true;
    public bool IsScaleY = true;
    public float scaleX = 1;
    public float scaleY = 1;
    public float pow = 1;

    private float preScreenWidth = 1;
    private float preScreenHeight = 1;

    private float timer;

    void Awake()
    {
        Set();
    }

    void Update()
    {
        if (Screen.width != preScreenWidth || Screen.height != preScreenHeight)
        {
            Set();
        }
        else
        {
            timer += Time.deltaTime;
            if (timer >= 0.5f)
            {
                timer = 0;
                Set();
            }
        }
    }

    /// <summary>
    /// The factor is aspect divided by 16:9, times the per-axis multiplier. For 2340×1080: 2.167 /
    /// 1.778 = 1.219.
    /// </summary>
    void Set()
    {
        preScreenWidth = Screen.width;
        preScreenHeight = Screen.height;

        float ratio = (float)Screen.width / (float)Screen.height;

        float scX = ratio / OriginRatio * scaleX;
        float scaY = ratio / OriginRatio * scaleY;

        // Inverse uses the reciprocal instead, 0.821 for that screen.
        if (Inverse)
        {
            scX = OriginRatio / ratio * scaleX;
            scaY = OriginRatio / ratio * scaleY;
        }

        // pow is applied after the multiplier, so 0.5 takes a square root. Disabled axes skip it
        // and keep their scale.
        scX = Mathf.Pow(scX, pow);
        scaY = Mathf.Pow(scaY, pow);

        if (!IsScaleX)
        {
            scX = transform.localScale.x;
        }

        if (!IsScaleY)
        {
            scaY = transform.localScale.y;
        }

        // Z reuses X's value.
        transform.localScale = new Vector3(scX, scaY, scX);
    }
}
