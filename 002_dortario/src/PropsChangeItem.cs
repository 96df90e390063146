/*
 * Shows a floating plus or minus amount next to an icon and animates it with a punch scale, a
 * 200-unit rise and a fade. Each OnShow restyles and recolours the text, rebuilds the layout,
 * resets the group's pose and kills any running sequence before it builds a new one. This way two
 * animations never drive the same group at once.
 */
using ET;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Sequence = DG.Tweening.Sequence;

public class PropsChangeItem : UIElement
{
    [UIViewBinding]
    private uiPropsChangeItem ui;
    
    private Text2DOutline m_Outline;
    
    ///最终动画以这个为准
    private Sequence m_Sequence;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }

    public void OnShow(bool isAdd, string iconPath, double offset, float size = 1f, bool needGreen = false, bool unitHour = false)
    {
        string num = (isAdd ? "+" : "-") + " " + UnitUtils.ConvertCurrencyFormatDynamic(offset);
        ui.Num.text = unitHour? num + "/h" : num;
        if (ColorUtility.TryParseHtmlString(needGreen? "#85FF4F" : "#FFFFFF" , out Color color))
        {
            ui.Num.color = color;
        }
        if (ColorUtility.TryParseHtmlString(needGreen ? "#203617" : "#583B1B", out Color outLine))
        {
            // The outline component is looked up once and then cached.
            if (m_Outline == null)
            {
                m_Outline = ui.Num.GetComponent<Text2DOutline>();
            }
            m_Outline.OutlineColor = outLine;
        }
        // Resizes the parent layout right away so it fits the new text width.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.Num.transform.parent as RectTransform);
        ui.Icon.SetSpritePath(iconPath);
        
        if (m_Sequence != null && m_Sequence.IsActive())
        {
            m_Sequence.Kill(false);
        }
        // The pose is reset first, so the move tween below reads y = 0 and rises to exactly 200.
        ui.CavansGroup_CanvasGroup.transform.localPosition = Vector3.zero;
        ui.CavansGroup_CanvasGroup.transform.localScale = Vector3.one * size;
        ui.CavansGroup_CanvasGroup.alpha = 1;
        m_Sequence = DOTween.Sequence();
        m_Sequence.Append(ui.CavansGroup_CanvasGroup.transform.DOPunchScale(Vector3.one * 1.2f * size, 0.5f, 1, 1));
        m_Sequence.Append(ui.CavansGroup_CanvasGroup.transform.DOLocalMoveY(ui.CavansGroup_CanvasGroup.transform.localPosition.y + 200, 1));
        // Join starts the 1 s fade along with the 0.5 s interval, so opacity falls from 1.5 s to
        // 2.5 s into the sequence.
        m_Sequence.AppendInterval(0.5f);
        m_Sequence.Join(ui.CavansGroup_CanvasGroup.DOFade(0, 1.0f));
        m_Sequence.SetAutoKill(true);
        m_Sequence.Play();
    }

    /// <summary>
    /// Scales the outer content node; the size passed to OnShow scales the inner group instead.
    /// </summary>
    public void SetScale(float value)
    {
        ui.tranContent.transform.localScale = Vector3.one * value;
    }
}
