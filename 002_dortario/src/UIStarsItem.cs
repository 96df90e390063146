/*
 * Shows a row of star icons. A quality is first turned into a star count through its config. The
 * first child is then cloned until there are enough stars, and only the first N stars are
 * activated.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using Dortario;
using Dortario.PB;

public class UIStarsItem: UIElement
{
    [UIViewBinding]
    uiUIStarsItem ui;

    #region 生命周期
    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
    }
    #endregion

    public void SetStar(EquipQuality quality)
    {
        Data_EquipQuality qualityCfg = EquipQualityCfgHelper.GetQualityCfg(quality);
        if (qualityCfg == null)
        {
            // With no config for the quality, an error is logged and the stars are left unchanged.
            Debug.LogError($"不存在品质为{quality}的品质配置");
            return;
        }
        SetStar(qualityCfg.StarNum);
    }

    public void SetStar(int starNum)
    {
        Transform tf = this.ui.transform;
        // Zero or a negative result means no clones; for example, 2 children and 5 stars give 3
        // clones. At least one child is needed as the template.
        int spawnNum = starNum - tf.childCount;
        GameObject star = tf.GetChild(0).gameObject;
        for (int i = 0; i < spawnNum; i++)
        {
            GameObject.Instantiate(star, tf);
        }

        for (int i = 0; i < tf.childCount; i++)
        {
            // Extra stars from an earlier, larger count are hidden, not destroyed.
            tf.GetChild(i).gameObject.SetActive(i < starNum);
        }
    }
}
