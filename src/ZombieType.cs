/*
 * Zombie kind identifiers as integer constants 1 to 9. No member uses 0, so a default int matches
 * none.
 */
using UnityEngine;

public class ZombieType {
    public const int Saunterer = 1;
    public const int Hoe = 2;
    public const int Ballistic = 3;
    public const int CrazyMob = 4;
    public const int ExplosionProof = 5;
    public const int Throwing = 6;
    public const int Dog = 7;
    public const int Blasting = 8;
    public const int GiantButcher = 9;
}
