using UnityEngine;

[RequireComponent (typeof(Camera))]
[ExecuteInEditMode]
public class ScaleFovByUIRatio : MonoBehaviour 
{
    public const float OriginRatio = 16 / 9.0f;
    public bool Inverse = false;
    public bool CalcPow = false;

    public float fov = 60;
    public bool CalcSin = true;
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

    void Set()
    {
        preScreenWidth = Screen.width;
        preScreenHeight = Screen.height;

        float ratio = (float)Screen.width / (float)Screen.height;

        float value = ratio / OriginRatio;
        if (CalcPow)
        {
            value = Mathf.Pow(value, pow);
        }
        if (Inverse)
        {
            value = 1 / value;
        }

        float currentFov = 60;
        if (CalcSin)
        {
            // Treats fov as the full vertical angle and scales the sine of its half. For fov 60
            // with value 1.333 (Inverse on 4:3): sin 30° × 1.333 = 0.667, which gives 83.6°. The
            // product must stay at or below 1, because Mathf.Asin returns NaN above it.
            currentFov = Mathf.Asin(Mathf.Sin(fov * Mathf.PI / 360.0f) * value) * 360.0f / Mathf.PI;
        }
        else
        {
            // The linear form scales the angle directly, so 60 × 1.333 = 80.
            currentFov = fov * value;
        }

        camera.fieldOfView = currentFov;
    }
}
