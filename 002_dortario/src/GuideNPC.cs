/*
 * A guide NPC built on the humanoid base that owns three child Spine overlays: attention, help and
 * dialog. They are found by child name in Awake and start hidden. OnShow records the role id and
 * body type before the base show, and LoadSkin reads that id to load the role's base equipment.
 */
using UnityEngine;
using ET;
using Spine;
using Spine.Unity;

public class GuideNPC : HumanoidBase
{
    private SkeletonAnimation m_Attention;
    private SkeletonAnimation m_Help;
    private SkeletonAnimation m_Dialog;
    
    private int m_RoleId;
    
    /// <summary>
    /// The children spineAttention, spineHelp and spineDialog must exist; if Find returns null,
    /// GetComponent throws here.
    /// </summary>
    private void Awake()
    {
        OnBeginUse();
        m_Attention = transform.Find("spineAttention").GetComponent<SkeletonAnimation>();
        m_Help = transform.Find("spineHelp").GetComponent<SkeletonAnimation>();
        m_Dialog = transform.Find("spineDialog").GetComponent<SkeletonAnimation>();
        
        m_Help.gameObject.SetActive(false);
        m_Attention.gameObject.SetActive(false);
        m_Dialog.gameObject.SetActive(false);
    }

    private void OnDestroy()
    {
        OnEndUse();
    }

    public async ETTask OnShow(int roleId)
    {
        m_RoleId = roleId;
        BodyType = RoleCfgHelper.GetRoleBodyType(roleId);
        await base.OnShow(transform.position, 0f, null);
    }

    protected override async ETTask LoadSkin()
    {
        SkinModule.LoadBaseEquip(m_RoleId);
    }
    
    public void ShowHelp()
    {
        m_Help.gameObject.SetActive(true);
        m_Help.Play("start", 0, true);
        m_Attention.gameObject.SetActive(false);
        m_Attention.Play("start", 0, false);
    }

    public void HideHelp()
    {
        m_Help.Stop();
        m_Help.gameObject.SetActive(false);
        m_Attention.Stop();
        m_Attention.gameObject.SetActive(false);
    }

    public void SetAIPathDisable()
    {
        m_AIPath.enabled = false;
    }

    /// <summary>
    /// The dialog bubble plays "appear" once, then switches to a looping "idle" when that finishes.
    /// </summary>
    public void ShowDialog()
    {
        m_Dialog.gameObject.SetActive(true);
        m_Dialog.Play("appear", 0, false).OnComplete(_ =>
        {
            m_Dialog.Play("idle", 0, true);
        });
    }
    
    /// <summary>
    /// Stopping before deactivating keeps the overlay from resuming mid-animation when shown again.
    /// </summary>
    public void HideDialog()
    {
        m_Dialog.Stop();
        m_Dialog.gameObject.SetActive(false);
    }

    public void ShowSelf()
    {
        m_SkeletonAnimation.SetActive(true);
    }

    public SkeletonAnimation GetSkeletonAnimation()
    {
        return m_SkeletonAnimation;
    }
}
