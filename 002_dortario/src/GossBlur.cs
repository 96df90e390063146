/*
 * Blurs the camera image into a separate RenderTexture when a button is clicked, and the screen
 * output itself stays unblurred. The click starts a timer whose callback raises _BlurSize on the
 * shared material and sets isRender. The next OnRenderImage consumes that flag and runs the blur
 * once.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 做高斯模糊的 挂在 Camera上
/// </summary>
public class GossBlur : MonoBehaviour
{
    /// <summary>
    /// 高斯模糊时间
    /// </summary>
    [Range(2, 8)]
    public int GossBlurTime = 3;
    public Material gossMat;
    public RenderTexture renderTexture;
    public Button btn;
    bool isRender;
    public void Awake()
    {
        btn.onClick.AddListener(BeginRender);
    }
    void BeginRender()
    {
        int loopTime = 20;
        // With loopTime 20, delta is 0.04 and add is 0.425, so successive callbacks set _BlurSize
        // to 0, 0.425, 0.85 and so on.
        float delta = 0.8f / loopTime;
        float add = 8.5f / loopTime;
        float blurSize = 0;
        GameEntity.TimerCtrl.AddTimer("GOSSBLUR", delta, loopTime,() =>
        {
            isRender = true;
            gossMat.SetFloat("_BlurSize", blurSize);
            blurSize += add;
        });
    }
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        Graphics.Blit(source, destination);
        if (isRender)
        {
            isRender = false;
            RenderTexture temporary = RenderTexture.GetTemporary(source.width, source.height);
            RenderTexture temporary2 = RenderTexture.GetTemporary(source.width, source.height);
            gossMat.SetTexture("_MainTex", source);
            Graphics.Blit(source, temporary, gossMat, 0);
            Graphics.Blit(temporary, temporary2, gossMat, 1);
            // Pass 0 and pass 1 alternate between the two temporaries. With GossBlurTime 3 the
            // pair runs three times in all, and the result ends in temporary2.
            for (int i = 0; i < GossBlurTime - 1; i++)
            {
                Graphics.Blit(temporary2, temporary, gossMat, 0);
                Graphics.Blit(temporary, temporary2, gossMat, 1);
            }
            Graphics.Blit(temporary2, renderTexture);
            RenderTexture.ReleaseTemporary(temporary);
            RenderTexture.ReleaseTemporary(temporary2);
        }
    }
}
