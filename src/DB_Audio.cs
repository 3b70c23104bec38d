using UnityEngine;

/// <summary>
/// One row of the Audio table. Property names must match the column names for the query to map
/// them.
/// </summary>
public class DB_Audio
{
	public DB_Audio ()
	{
	}
	/// <summary>
	/// 塘硬 + 嶄 = 聞液琶匂參方峺
	/// </summary>
	/// <value>The I.</value>
	public int ID { get; set;}
	/// <summary>
	/// 塘硬
	/// 0009極址払移
	/// 1009晩壓
	/// 2009鮫斷暗麿
	/// 3009蛍設
	/// 4009召嶄
	/// </summary>
	/// <value>The type.</value>
	public int Type { get; set;}
	/// <summary>
	/// 音頻名称
	/// </summary>
	/// <value>The name of the audio.</value>
	public string AudioName { get; set;}
	/// <summary>
	/// 音頻路径
	/// </summary>
	/// <value>The path.</value>
	public string Path { get; set;}
}
