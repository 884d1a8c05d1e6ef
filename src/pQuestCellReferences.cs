using UnityEngine;

/// <summary>
/// Holds one quest cell's cost label, reward images, tick and star rows.
/// </summary>
public class pQuestCellReferences : MonoBehaviour
{
	public UILabel costLabel;
	public UISprite greenTick;
	public UISprite prizeImage;
	public UISprite buckImage;
	public UISprite goldBarImage;
	public UISprite chipImage;
	public UISprite Diamondimage;
	public UISprite coinImage;
	public UISprite SpecialImage;
	public UISprite CompeltedImage;
	public GameObject[] StarObjects;
	// One star row for each required level, 1 to 8.
	public UISprite[] star1;
	public UISprite[] star2;
	public UISprite[] star3;
	public UISprite[] star4;
	public UISprite[] star5;
	public UISprite[] star6;
	public UISprite[] star7;
	public UISprite[] star8;
}
