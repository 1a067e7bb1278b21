/*
 * Shows the given text and commits it so the mesh rebuilds at once.
 */
using UnityEngine;

public class ConfigPopupLog : MonoBehaviour 
{
	public tk2dTextMesh textLog;
	
	public void Configure(string text)
	{
		textLog.text = text;
		textLog.Commit();
	}
}
