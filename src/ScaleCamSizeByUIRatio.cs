using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class ScaleCamSizeByUIRatio : MonoBehaviour 
{
    public const float OriginRatio = 16 / 9.0f;
    public bool Inverse = false;
    public bool CalcPow = false;

    public float size = 3;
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
    /// orthographicSize = size × aspect / (16:9). On 4:3 with size 3 it is 3 × 0.75 = 2.25, and
    /// with Inverse it is 4.
    /// </summary>
    void Set()
    {
        preScreenWidth = Screen.width;
        preScreenHeight = Screen.height;

        float ratio = (float)Screen.width / (float)Screen.height;

        float value = ratio / OriginRatio;
        if (CalcPow)
        {
            // Applying pow before or after inverting gives the same result.
            value = Mathf.Pow(value, pow);
        }
        if (Inverse)
        {
            value = 1 / value;
        }

        float vertivalSize = 3;
        vertivalSize = size * value;

        camera.orthographicSize = vertivalSize;
    }
}
