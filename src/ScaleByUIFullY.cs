using UnityEngine;

[ExecuteInEditMode]
public class ScaleByUIFullY : MonoBehaviour 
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
    /// Y spans the 640 height whatever the screen size, so 640 / 100 = 6.4.
    /// </summary>
    void Set()
    {
        preScreenWidth = Screen.width;
        preScreenHeight = Screen.height;

        float scaleY = ManualHeight / OriginY;
        float scaleX = scaleY;
        // When unconstrained, X follows the virtual width, for example 11.38 on 1920×1080.
        // Disabled axes keep their scale.
        if (!IsConstraint)
        {
            float constraintWidth = ManualHeight * Screen.width / Screen.height;
            scaleX = constraintWidth / OriginX;
        }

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
