using System;
using UnityEngine;

[Serializable]
public enum bondType  {
constant = 0,
delayed = 1
}
[Serializable]
public enum radarLocationValues 
 {
	/// <summary>
	/// Values 0 to 8 equal row times three plus column, counting from the top-left.
	/// </summary>
	topLeft = 0,
	topCenter = 1,
	topRight = 2,
	middleLeft = 3,
	middleCenter = 4,
	middleRight = 5,
	bottomLeft = 6,
	bottomCenter = 7,
	bottomRight = 8,
	custom = 9
}
