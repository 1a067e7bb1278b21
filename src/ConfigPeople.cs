/*
 * Fills one ranking row with its position, the name in upper case and the score. SetPlayer marks
 * the local player's row with a yellow box sprite and yellow text.
 */
using UnityEngine;

public class ConfigPeople : MonoBehaviour 
{	
	public tk2dTextMesh textMeshPosition;
	public tk2dTextMesh textMeshName;
	public tk2dTextMesh textMeshScore;
	public tk2dSlicedSprite sprite;
	
	public void Configure(int pos, string name, int score)
	{
		textMeshPosition.text = pos.ToString();
		textMeshName.text = name.ToUpper();
		textMeshScore.text = score.ToString();
	}
	
	public void SetPlayer()
	{
		sprite.SetSprite(sprite.GetSpriteIdByName("box_branca_reta"));
		sprite.color = Color.yellow;		
		
		textMeshPosition.color = Color.yellow;		
		textMeshName.color = Color.yellow;		
		textMeshScore.color = Color.yellow;		
	}
}
