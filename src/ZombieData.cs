/*
 * Upper limits for zombie movement, attack and animation speeds, as float constants.
 */
using UnityEngine;

public class ZombieData {
    public const float MaxNearMoveSpeed = 2;
    public const float MaxFarMoveSpeed = 4;
    public const float MaxAttackSpeed = 2;
    public const float MaxAnimationSpeed = 2;
}
