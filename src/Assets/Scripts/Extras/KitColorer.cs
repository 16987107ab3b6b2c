/*
 * Tints two groups of UI images, each group with its own color from SetColors.
 */
using UnityEngine;
using UnityEngine.UI;

public class KitColorer : MonoBehaviour
{
	public Image[] _primaryImages;

	public Image[] _secondaryImages;

	public void SetColors(Color color1, Color color2)
	{
		// An empty array leaves that group untouched.
		for (int i = 0; i < this._primaryImages.Length; i++)
		{
			this._primaryImages[i].color = color1;
		}
		for (int j = 0; j < this._secondaryImages.Length; j++)
		{
			this._secondaryImages[j].color = color2;
		}
	}
}
