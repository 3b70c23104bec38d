/*
 * Integer codes for four broad zombie states: move, attack, hurt, death.
 */
using UnityEngine;
public class ZombieAnimationState
{
    public const int Move = 0;
    public const int Attack = 1;
    public const int Hurt = 3;
    public const int Death = 4;
}
