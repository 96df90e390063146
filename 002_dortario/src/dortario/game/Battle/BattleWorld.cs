/*
 * Loads a battle prefab and runs one battle in it, leaving the animations and the combat setup to
 * subclasses through virtual hooks. CreateBattleWorld must run first, since it sets the prefab
 * transform and the TurnBasedBattleHelper that the other methods use. StartBattle sets IsInBattle,
 * then awaits OnBeforeBattleStartAnim, BattleStartAnim and OnStartBattle in that order. EndBattle
 * clears the skip flag, plays the end animation, clears IsInBattle and then reports the result to
 * GameEntity.Battle. The camera helpers put the battle camera into the main camera's stack and
 * take it out again.
 */
using System;
using System.Collections.Generic;
using Dortario.Framework;
using ET;
using UnityEngine;
using UnityEngine.Rendering.Universal;

namespace Dortario.Game.Battle
{
	public abstract class BattleWorld
	{
		protected GameObject _obj_battleWorld;
		protected Transform _tf_battleWorld;
		protected bool _initBattleWorld = false;
		/// <summary>
		/// Read once, when the object is constructed; SetCamera later replaces it with the camera
		/// found in the prefab.
		/// </summary>
		protected Camera _battleCamera = GameEntity.CameraCtrl.mainCamera;
		protected TurnBasedBattleHelper _battleHelper;
		private bool _isInBattle = false;
		protected abstract string _scene_battleWorldPath { get; }
		public abstract BattleType BattleType { get;}

		public Camera BattleCamera
		{
			get { return _battleCamera; }
		}

		public TurnBasedBattleHelper BattleHelper
		{
			get { return _battleHelper; }
		}

		public bool IsInBattle
		{
			get { return _isInBattle; }
			set
			{
				// Setting the value it already holds does nothing, so the event fires only on a
				// real change.
				if (_isInBattle != value)
				{
					_isInBattle = value;
					GameEntity.EventCtrl.TriggerEvent("Battle_IsInBattle_ValueChange");
				}
			}
		}

		public virtual MoveDir BgMoveDir
		{
			get { return MoveDir.Still; }
		}

		public bool IsSkipBattle { get; protected set; } = false;

		public virtual async ETTask CreateBattleWorld()
		{
			// Stays false while the prefab loads, so it reads true only once both the transform
			// and the helper exist.
			_initBattleWorld = false;

			_obj_battleWorld = await GameEntity.LoaderCtrl.InstantiateGameObject(_scene_battleWorldPath);
			_tf_battleWorld = _obj_battleWorld.transform;
			_battleHelper = new TurnBasedBattleHelper(this);

			_initBattleWorld = true;
		}

		public virtual void ExitBattleWorld()
		{
			// Uses _battleHelper, so it fails unless CreateBattleWorld has finished.
			_battleHelper.StopBattle(BattleResult.Canceled);
			ResetSkipBattle();
		}

		public async ETTask StartBattle()
		{
			// Set before the intro animations, so listeners already see the battle as active while
			// they play.
			IsInBattle = true;
			await OnBeforeBattleStartAnim();
			await BattleStartAnim();
			await OnStartBattle();
		}

		protected virtual async ETTask OnBeforeBattleStartAnim()
		{
		}

		protected virtual async ETTask OnStartBattle()
		{
		}

		public virtual async ETTask EndBattle(BattleResult result)
		{
			ResetSkipBattle();
			// IsInBattle turns false only after the end animation, and the global battle
			// controller is notified last.
			await BattleEndAnim(result);
			IsInBattle = false;
			await GameEntity.Battle.EndBattle(BattleType, result);
		}

		protected virtual async ETTask BattleStartAnim()
		{
		}

		protected virtual async ETTask BattleEndAnim(BattleResult result)
		{
		}

		public virtual void SkipBattle()
		{
			IsSkipBattle = true;
		}

		public virtual void ResetSkipBattle()
		{
			IsSkipBattle = false;
		}

		/// <summary>
		/// True when the direction equals the background's, e.g. Still against Still while the
		/// background is not scrolling.
		/// </summary>
		public bool IsRelativeStillWithBg(MoveDir moveDir)
		{
			return moveDir == BgMoveDir;
		}

		public bool IsBgMoving()
		{
			return BgMoveDir != MoveDir.Still;
		}

		protected virtual void SetCamera()
		{
			// Clears the main camera's stack and adds the battle camera and then the UI camera, so
			// the UI draws over the battle; the main camera keeps only the layer named "Nothing".
			_battleCamera = _tf_battleWorld.Find("Camera").GetComponent<Camera>();
			var cameraData = GameEntity.CameraCtrl.mainCamera.GetUniversalAdditionalCameraData();
			var stack = cameraData.cameraStack;
			stack.Clear();
			stack.Add(_battleCamera);
			stack.Add(GameEntity.UICtrl.UICamera);
			GameEntity.CameraCtrl.mainCamera.cullingMask = 1 << LayerMask.NameToLayer("Nothing");
		}

		protected virtual void ResetCamera()
		{
			var cameraData = GameEntity.CameraCtrl.mainCamera.GetUniversalAdditionalCameraData();
			var stack = cameraData.cameraStack;
			// Only the battle camera is removed; the UI camera stays in the stack, and the mask is
			// reset to every layer except UI.
			stack.Remove(_battleCamera);
			GameEntity.CameraCtrl.mainCamera.cullingMask = ~(1 << LayerMask.NameToLayer("UI"));
		}

		public T GetCombatUnit<T>(BattleCharacterBase character, BattleInfo info, bool showHPBar = true) where T : CombatUnit, new()
		{
			return BattleFactory.GetCombatUnit<T>(this.BattleType,character, info, showHPBar);
		}

		protected void ReleaseCharacter(BattleCharacterBase character)
		{
			BattleFactory.ReleaseBattleCharacter(character);
		}

		protected void ReleaseCombatUnit(CombatUnit unit)
		{
			BattleFactory.ReleaseCombatUnit(unit);
		}
	}
}
