/// <summary>
/// Role refresh entry. The code only declares collections of it and reads no member.
/// </summary>
public class DB_RoleRefresh
{
	public DB_RoleRefresh ()
	{
	}
}
