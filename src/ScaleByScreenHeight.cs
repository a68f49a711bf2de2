using UnityEngine;

[ExecuteInEditMode]
public class ScaleByScreenHeight : MonoBehaviour 
{
    public float ManualHeight = 640;
    public float OriginX = 100;
    public float OriginY = 100;
    public float minHeight = 512;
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

        // 640 / 1080 = 0.593, so OriginX 100 becomes 59.3.
        float preWidth = ManualHeight/ Screen.height;
        // Screens at or below minHeight use factor 1.
        if (Screen.height <= minHeight)
        {
            preWidth = 1;
        }

        transform.localScale = new Vector3(preWidth * OriginX, preWidth * OriginY, 1);
    }
}
