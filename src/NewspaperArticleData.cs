/*
 * Holds one newspaper article's position, headlines and body text, all set by the constructor.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewspaperArticleData {

	public int articlePos;
	public List<string> headlines;
	public string articleText;
	public NewspaperArticleData(int articlePosIn, List<string> headlinesIn, string articleTextIn)
	{
		articlePos = articlePosIn;
		// Stores the caller's list reference itself, so later edits to that list show here.
		headlines = headlinesIn;
		articleText = articleTextIn;
	}
}
