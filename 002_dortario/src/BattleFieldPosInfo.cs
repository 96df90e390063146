/*
 * Seven world positions for a battle field; WorldBossBattleWorld fills only the role and enemy
 * ones.
 */
using UnityEngine;

public struct BattleFieldPosInfo
{
    public Vector3 RoleBornPos;
    public Vector3 RoleIdlePos;
    public Vector3 RoleExplorePos;
    public Vector3 EnemyBornPos;
    public Vector3 EnemyBattleIdlePos;
    public Vector3 ExploreBornPos;
    public Vector3 ExploreCapturedPos;
}
