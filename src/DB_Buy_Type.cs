/*
 * Integer codes for the currency of a purchase: 1 for gold, 2 for diamonds.
 */
using UnityEngine;

public class DB_Buy_Type
{
	public const  int Gold = 1;
	public const  int Diamonds = 2;
}
