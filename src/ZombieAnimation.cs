/*
 * Integer values for the Animator's State parameter that select a zombie animation; ZombieBase
 * writes Shake, Rotation, Death and DeathEx.
 */
using UnityEngine;

public class ZombieAnimation
{
    public const int Move = 0;
    public const int Run = 1;
    public const int Attack = 2;
    public const int Attack_L = 3;
    public const int Attack_R = 4;
    public const int Crazy = 5;
    public const int Hurt = 6;
    public const int Defend = 7;
    public const int Roar = 8;
    public const int Tumble = 9;
    public const int Death = 10;
    public const int DeathEx = 11;
    public const int Shake = 12;//摇晃
    public const int Hurt2 = 13;
    public const int Hurt3 = 14;
    public const int Rotation = 15;
}
