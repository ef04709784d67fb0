/*
 * Plain data holder, not a component, for a player's names, Facebook id, profile picture, score
 * and extra string data.
 */
using UnityEngine;
using System.Collections.Generic;

public class Player {
	public string FirstName;
	public string Name;
	public string FacebookId;
	public Texture ProfilePic;
	public int Score;
	public Dictionary<string, string> Data;

	public void setProfilePic(Texture pic)
	{
		ProfilePic = pic;
	}
}
