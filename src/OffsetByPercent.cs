using UnityEngine;

[ExecuteInEditMode]
public class OffsetByPercent : MonoBehaviour 
{
    /// <summary>
    /// Works in a virtual space 640 units high, whose width follows the aspect ratio.
    /// </summary>
    public const float ManualHeight = 640;
    public bool IsMoveX = true;
    public bool IsMoveY = true;
    public float percentX;
    public float percentY;
    private float preScreenWidth = 1;
    private float preScreenHeight = 1;

    private float timer;

    void Awake()
    {
        Set();
    }

    /// <summary>
    /// Recomputes right after a resize, and also every 0.5 seconds otherwise. The component also
    /// runs in edit mode.
    /// </summary>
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

    void Set()
    {
        preScreenWidth = Screen.width;
        preScreenHeight = Screen.height;

        float ratio = (float)Screen.width / (float)Screen.height;
        float constraintWidth = ManualHeight * ratio;

        Vector3 temp = transform.localPosition;

        if (IsMoveX)
        {
            // On 1920×1080 the width is 1137.8, so percentX 0.25 gives x = 284.4.
            temp.x = constraintWidth * percentX;
        }

        if (IsMoveY)
        {
            temp.y = ManualHeight * percentY;
        }

        transform.localPosition = temp;
    }
}
