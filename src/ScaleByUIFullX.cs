using UnityEngine;

[ExecuteInEditMode]
public class ScaleByUIFullX : MonoBehaviour 
{
    public const float ManualHeight = 640;

    public float OriginX = 100;
    public float OriginY = 100;

    public bool IsConstraint = true;
    public bool IsScaleX = true;
    public bool IsScaleY = true;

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
    /// Scales X so the object spans the virtual width. On 1920×1080 that is 1137.8 / 100 = 11.38.
    /// </summary>
    void Set()
    {
        preScreenWidth = Screen.width;
        preScreenHeight = Screen.height;

        float constraintWidth = ManualHeight * Screen.width / Screen.height;
        float scaleX = constraintWidth / OriginX;
        float scaleY = scaleX;
        // When constrained, Y uses X's value. Otherwise Y spans the 640 height, so 640 / 100 =
        // 6.4.
        if (!IsConstraint)
        {
            scaleY = ManualHeight / OriginY;
        }

        // A disabled axis keeps its current scale.
        if (!IsScaleX)
        {
            scaleX = transform.localScale.x;
        }

        if (!IsScaleY)
        {
            scaleY = transform.localScale.y;
        }

        transform.localScale = new Vector3(scaleX, scaleY, 1);
    }
}
