/*
 * Kinds of in-app product, implicitly numbered 0 to 2 in declaration order.
 */
using UnityEngine;

public enum AN_InAppType {

	Consumable,
	NonConsumable,
	Subscription
	
}
