/*
 * Binds the boss-challenge item in Awake. Progress, spine icon, level, challenge text, reward
 * label and button sit under "#bg".
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;
public class uiUIActZombieBossItem : MonoBehaviour
{
	public Image imgProgress;
	public SkeletonGraphic spineIcon;
	public MyText txtLevel;
	public MyText txtChallengeBoss;
	public MyText txtZombieReward_MyText;
	public ContentSizeFitter txtZombieReward_ContentSizeFitter;
	public TextSetMaxWidth txtZombieReward_TextSetMaxWidth;
	public ButtonPress btnChallenge;
	public Image finger;
	void Awake()
	{
		imgProgress = transform.Find("#bg/imgProgress").GetComponent<Image>();
		spineIcon = transform.Find("#bg/spineIcon").GetComponent<SkeletonGraphic>();
		txtLevel = transform.Find("#bg/txtLevel").GetComponent<MyText>();
		txtChallengeBoss = transform.Find("#bg/txtChallengeBoss").GetComponent<MyText>();
		// One txtZombieReward object supplies three components: the text, a ContentSizeFitter and
		// TextSetMaxWidth.
		txtZombieReward_MyText = transform.Find("#bg/#zombieReward/txtZombieReward").GetComponent<MyText>();
		txtZombieReward_ContentSizeFitter = transform.Find("#bg/#zombieReward/txtZombieReward").GetComponent<ContentSizeFitter>();
		txtZombieReward_TextSetMaxWidth = transform.Find("#bg/#zombieReward/txtZombieReward").GetComponent<TextSetMaxWidth>();
		btnChallenge = transform.Find("#bg/btnChallenge").GetComponent<ButtonPress>();
		// finger is a direct child of the root, outside "#bg".
		finger = transform.Find("finger").GetComponent<Image>();
	}
}
