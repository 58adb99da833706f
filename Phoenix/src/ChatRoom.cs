/*
 * Serializable chat channels; Count, value 3, is the number of rooms listed before it.
 */
using System;

[Serializable]
public enum ChatRoom
{
	Guild,
	World,
	Recruit,
	Count
}
