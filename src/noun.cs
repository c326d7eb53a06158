/*
 * Same serializable shape as adjective: a name plus three integer effect amounts.
 */
using UnityEngine;

[System.Serializable]
public class noun {
	public string name;
	public int happinessAffect;
	public int creativityAffect;
	public int intelligenceAffect;

}
