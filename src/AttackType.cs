/// <summary>
/// How the player is attacking. Gun comes first, so a field left at the default means the gun.
/// </summary>
public enum AttackType
{
	Gun,
	Throw,
	Melee
}
