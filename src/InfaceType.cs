/*
 * Integer category constants 0 to 4, where 0 is named Null.
 */
using UnityEngine;

public class InfaceType {
    public const int Null = 0;
    public const int Gun = 1;
    public const int Throw = 2;
    public const int Melee = 3;
    public const int Supply = 4;
}
