/*
 * Plays a one-shot light sweep over a UI Image. Awake gives the Image a material copy on the
 * MyShader/StreameLight2 shader and hides the object. ShowLight reactivates it and restarts the
 * clock, and Update feeds elapsed time to _CurTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class StreamLight : MonoBehaviour
{
    public float Interval = 0;
    public float LoopTime = 1;
    private Material material;
    private float currentTime;
    private void Awake()
    {
        Image img = GetComponent<Image>();

        //创建shader
        Shader myShader = Shader.Find("MyShader/StreameLight2");
        material = new Material(myShader);
        material.CopyPropertiesFromMaterial(img.material);
        img.material = material;

        gameObject.SetActive(false);
    }
    void Update()
    {
        currentTime += Time.deltaTime;

        float cycleTime = Interval + LoopTime;
        int curIndex = (int)(currentTime / cycleTime);
        float curBaseTime = curIndex * cycleTime;

        // Negative during the Interval wait: with Interval 0.5 and LoopTime 1, elapsed 0.2 gives
        // -0.3 and 1.0 gives 0.5.
        float curTime = currentTime - curBaseTime - Interval;

        material.SetFloat("_CurTime", curTime);
        // Hiding at Interval + LoopTime means each ShowLight plays one cycle.
        if (currentTime >= cycleTime)
        {
            gameObject.SetActive(false);
        }
    }

    public void ShowLight(bool isGray)
    {
        if (gameObject.activeSelf) return;
        currentTime = 0;
        gameObject.SetActive(true);
        material.SetColor("_GrayColor", new Color(0.63529414f, 0.63529414f, 0.63529414f, isGray == true ? 1 : 0f));

    }
}
