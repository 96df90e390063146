/*
 * Drives one animated zombie in a slot-machine UI through a state machine with Idle, Left, Middle,
 * Right and Dead states. Entering Idle, or finishing a 50-unit horizontal walk tween, calls
 * DelayCheck, which plays the idle animation and schedules RandomIdleOrMove on a keyed timer to
 * pick the next state, so the zombie wanders in a loop. Dead stops the tween and timer, plays hit
 * then die, then schedules Refresh and invokes the reward callback once. InitView must run before
 * any state change, because it creates the FSM and the timer keys.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using UnityEngine;
using Random = UnityEngine.Random;

public class UISlotMachineAct5Zombie : UIElement
{
	public enum ZombileMoveType
	{
		Idle = 0,
		Left = 1,
		Middle = 2,
		Right = 3,
		Dead = 4
	}

	[UIViewBinding]
	private uiUISlotMachineAct5Zombie ui;

	private RectTransform zombileRect;

	public bool IsAlive { get; private set; }
	private FSM<ZombileMoveType> fsm;
	/// <summary>
	/// Records only Left, Middle or Right, because ChangeState skips Idle and Dead; it is reset to
	/// Idle on death and hide.
	/// </summary>
	private ZombileMoveType lastMoveState;
	private string delayTimerKey;

	/// <summary>
	/// Captured once in OnAwake; InitView and Refresh move the zombie back here.
	/// </summary>
	private Vector3 defaultPos;

	private System.Action rewardAction;
	private string restoreTimerKey;

	protected override async ETTask OnAwake()
	{
		zombileRect = ui.GetComponent<RectTransform>();
		defaultPos = zombileRect.anchoredPosition;
	}

	protected override void OnDestroy()
	{
		// Cancels tweens and timers before the FSM is destroyed, so no pending callback reaches a
		// destroyed FSM.
		OnHide();
		GameEntity.FsmCtrl.DestroyFsm(fsm);
		rewardAction = null;
	}
	

	public void InitView(string skinName, int index, float flipX = 1)
	{
		IsAlive = true;
		SetShadowActive(IsAlive);
		// Keys include index so several zombies keep separate timers; each key is built only on
		// the first InitView.
		if (string.IsNullOrEmpty(restoreTimerKey))
		{
			restoreTimerKey = string.Format("UISlotMachineAct5Zombie_{0}", index);
		}
		zombileRect.anchoredPosition = defaultPos;
		// Sets the initial facing; each walk later overwrites ScaleX with 1 or -1.
		ui.zombie.Skeleton.ScaleX = flipX;
		SetSkin(skinName);
		if (string.IsNullOrEmpty(delayTimerKey))
		{
			delayTimerKey = string.Format("UISlotMachineAct5ZombileTimerKey_{0}", index);
		}
		// The FSM and its enter handlers are built once, and later InitView calls reuse it and
		// only restart it at Idle.
		if (fsm == null)
		{
			fsm = GameEntity.FsmCtrl.CreateFSM<ZombileMoveType>(string.Format("UISlotMachineAct5Zombile_{0}", index));
			fsm.AddState(new FsmState<ZombileMoveType>(ZombileMoveType.Idle).OnEnter(OnIdle));
			fsm.AddState(new FsmState<ZombileMoveType>(ZombileMoveType.Left).OnEnter(OnMoveLeft));
			fsm.AddState(new FsmState<ZombileMoveType>(ZombileMoveType.Middle).OnEnter(OnMoveMiddle));
			fsm.AddState(new FsmState<ZombileMoveType>(ZombileMoveType.Right).OnEnter(OnMoveRight));
			fsm.AddState(new FsmState<ZombileMoveType>(ZombileMoveType.Dead).OnEnter(OnDead));
		}
		fsm.StartFsm(ZombileMoveType.Idle, true);
		RandomIdleOrMove();
	}

	private void SetSkin(string skinName)
	{
		// Clears to an empty skin before applying the named one and resetting slots to setup pose,
		// so the new skin's attachments replace earlier ones; Apply re-poses the skeleton under
		// the current animation.
		ui.zombie.Skeleton.SetSkin(new Skin(string.Empty));
		ui.zombie.Skeleton.SetSkin(skinName);
		ui.zombie.Skeleton.SetSlotsToSetupPose();
		ui.zombie.AnimationState.Apply(ui.zombie.Skeleton);
	}
	
	public void SetRewardAction(System.Action rewardAction)
	{
		this.rewardAction = rewardAction;
	}

	private void DelayCheck()
	{
		ui.zombie.Play("idle", 0);
		// Removing first keeps at most one pending decision timer per zombie.
		GameEntity.TimerCtrl.RemoveTimerByKey(delayTimerKey);
		GameEntity.TimerCtrl.AddTimer(delayTimerKey, 4f, 1, RandomIdleOrMove);
	}

	private void RandomIdleOrMove()
	{
		// With even odds the zombie idles; otherwise a zombie standing at a side walks back to
		// Middle, and any other zombie walks to a random side. The x offset therefore stays at
		// -50, 0 or +50 from defaultPos: for example, Left moves to -50, and the next move is
		// Middle, back to 0.
		if (Random.value >= 0.5f)
		{
			if (lastMoveState == ZombileMoveType.Left || lastMoveState == ZombileMoveType.Right)
			{
				ChangeState(ZombileMoveType.Middle);
			}
			else
			{
				RandomMove();
			}	
		}
		else
		{
			ChangeState(ZombileMoveType.Idle);
		}
	}

	private void RandomMove()
	{
		if (Random.value >= 0.5f)
		{
			ChangeState(ZombileMoveType.Right);
		}
		else
		{
			ChangeState(ZombileMoveType.Left);
		}
	}
	
	private void ChangeState(ZombileMoveType state)
	{
		// lastMoveState is assigned after SetState, so an enter handler that runs during SetState
		// still sees the previous walk; OnMoveMiddle uses that to choose its direction.
		fsm.SetState(state);
		switch (state)
		{
			case ZombileMoveType.Idle:
				break;
			case ZombileMoveType.Dead:
				break;
			default:
				lastMoveState = state;
				break;
		}
	}

	public void Dead()
	{
		ChangeState(ZombileMoveType.Dead);
	}
	
	private void OnIdle()
	{
		DelayCheck();
	}
	
	private void OnMoveLeft()
	{
		ui.zombie.Play("walk");
		ui.zombie.Skeleton.ScaleX = -1;
		var xTorageArg =  zombileRect.anchoredPosition.x - 50;
		zombileRect.DOAnchorPosX(xTorageArg, 1).OnComplete(DelayCheck);
	}
	
	private void OnMoveMiddle()
	{
		ui.zombie.Play("walk");
		bool isLeft = lastMoveState == ZombileMoveType.Left;
		// After Left it steps +50 and faces right; after Right it steps -50 and faces left.
		var xTorageArg = zombileRect.anchoredPosition.x + (isLeft ? 50f : -50f);
		ui.zombie.Skeleton.ScaleX = isLeft ? 1 : -1;
		zombileRect.DOAnchorPosX(xTorageArg, 1).OnComplete(DelayCheck);
	}
	
	private void OnMoveRight()
	{
		ui.zombie.Play("walk");
		ui.zombie.Skeleton.ScaleX = 1;
		var xTorageArg =  zombileRect.anchoredPosition.x + 50;
		zombileRect.DOAnchorPosX(xTorageArg, 1).OnComplete(DelayCheck);
	}
	
	private void OnDead()
	{
		IsAlive = false;
		SetShadowActive(IsAlive);
		// Killing the walk tween keeps its OnComplete from calling DelayCheck and restarting the
		// wander loop.
		zombileRect.DOKill();
		// The hit effect plays except when CurMultipleIndex equals 2.
		if (GameEntity.SlotMachine.CurMultipleIndex != 2)
		{
			ui.hitSpine.Play("start", 0, false);
		}
		GameEntity.TimerCtrl.RemoveTimerByKey(delayTimerKey);
		lastMoveState = ZombileMoveType.Idle;
		// Chains hit and then die; only after die does it schedule Refresh and invoke the reward.
		// The callback is cleared so a later death gives no reward unless SetRewardAction is
		// called again.
		ui.zombie.Play("hit", 0, false).OnComplete(t =>
		{
			ui.zombie.Play("die", 0, false).OnComplete(a =>
			{
				GameEntity.TimerCtrl.AddTimer(restoreTimerKey, 5, 1, Refresh);
				rewardAction?.Invoke();
				rewardAction = null;
			});
		});
	}

	/// <summary>
	/// Removes the restore timer so a direct call doesn't also fire it later. It revives at
	/// defaultPos and resumes through DelayCheck without changing the FSM state, which stays Dead
	/// until RandomIdleOrMove picks a state.
	/// </summary>
	public void Refresh()
	{
		GameEntity.TimerCtrl.RemoveTimerByKey(restoreTimerKey);
		IsAlive = true;
		SetShadowActive(IsAlive);
		zombileRect.anchoredPosition = defaultPos;
		DelayCheck();
	}

	private void SetShadowActive(bool isActive)
	{
		ui.shadow.SetActive(isActive);
	}
	
	/// <summary>
	/// Stops the tween, clears both timers and the reward callback, and resets lastMoveState; the
	/// FSM itself is left running.
	/// </summary>
	public void OnHide()
	{
		zombileRect.DOKill();
		rewardAction = null;
		GameEntity.TimerCtrl.RemoveTimerByKey(delayTimerKey);
		GameEntity.TimerCtrl.RemoveTimerByKey(restoreTimerKey);
		lastMoveState = ZombileMoveType.Idle;
	}
}
