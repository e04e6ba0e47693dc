/*
 * Shows one colored image per enemy slot, plus a marker that is moved onto the selected slot. Init
 * decides how many slots are visible. SetColor and SetActive then tint a slot or move the marker
 * to its world position. Every indexed call ignores indices outside the image array without error.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyPreview : MonoBehaviour
{
	[SerializeField]
	private Image activeView;

	[SerializeField]
	private Image[] colorlize;

	static public EnemyPreview
	Instantiate()
	{
		// No load-mode check: the prefab is read straight from the battle UI resources.
		GameObject prefab				= SingletonMonoBehaviour<ResourceManager>.Instance.ResourceLoadGameData.ResourceBattleUI.prefabEnemyPreview;
		GameObject copy_object			= GameObject.Instantiate( prefab );
		return copy_object.GetComponent<EnemyPreview>();
	}

	public bool IsValidIndex(int index)
	{
		var isAfterBegin = (0 <= index);
		var isBeforeEnd  = index < colorlize.Length;
		return isAfterBegin && isBeforeEnd;
	}

	/// <summary>
	/// With five images and enemyCount 3, slots 0 to 2 are shown and slots 3 and 4 hidden. A count
	/// of 0 or less hides all of them.
	/// </summary>
	public void Init(int enemyCount)
	{
		for( int ii = 0; ii < colorlize.Length; ii++ )
		{
			var isActive = (ii < enemyCount);
			SetEnabled( ii, isActive );
		}
	}

	public void SetEnabled(int index, bool enabled)
	{
		if (!IsValidIndex(index))
		{
			return;
		}

		colorlize[index].gameObject.SetActive(enabled);
	}

	public void SetColor( int index, Color color )
	{
		if (!IsValidIndex(index))
		{
			return;
		}

		if( colorlize[index].color == color)
		{
			return;
		}

		colorlize[index].color = color;
	}

	public void SetActive(int index)
	{
		if (!IsValidIndex(index))
		{
			return;
		}

		Image targetImage = colorlize[index];

		// Compares world positions, so the marker and the slots must sit in the same space for it
		// to line up.
		if( activeView.transform.position == targetImage.transform.position)
		{
			return;
		}

		activeView.transform.position = targetImage.transform.position;
	}
}
