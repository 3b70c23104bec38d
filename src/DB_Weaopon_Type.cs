/// <summary>
/// Integer codes for weapon categories: gun 1, melee 2, throw 3, supplies 4.
/// </summary>
public class DB_Weaopon_Type
{
	public const  int Gun = 1;
	public const  int Melee = 2;
	public const  int Throw = 3;
	public const  int Supplies = 4;
}
