/*
 * Stores a serializable gang member record: name, gang, criminal ID, level, specialisation and
 * leadership level. Racket defenders are built with an empty name, with leadership 1 for
 * specialists and 0 otherwise.
 */
using System;
using UnityEngine;

[Serializable()]//this [Serializable()] word is important, its required for serialisation.
public class GangMemberScript
{
	public string criminalName;
	public int criminalID;
	public int gangNo;
	public int level;
	public int specialisation;
	public int leadershipLevel;

	public GangMemberScript()
	{}

	public GangMemberScript(string criminalNameIn, int gangNoIn, int criminalIDIn, int levelIn, int specialisationIn, int leadershipLevelIn)
	{
		criminalName = criminalNameIn;
		gangNo = gangNoIn;
		criminalID = criminalIDIn;
		level = levelIn;
		specialisation = specialisationIn;
		leadershipLevel = leadershipLevelIn;
	}


}
