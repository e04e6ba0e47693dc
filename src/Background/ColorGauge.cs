/*
 * Shows one value from 0 to 1 as a horizontally scaled bar and as a whole number out of max.
 * Update redraws only when the value has changed since the last redraw, and also runs in the
 * editor.
 */
namespace Background
{
	using UnityEngine;
	using UnityEngine.UI;

	[ExecuteInEditMode]
	public class ColorGauge : MonoBehaviour
	{
		[SerializeField]	private Image		bar;
		[SerializeField]	private Text		label;
		[SerializeField, Range( 0.0f, 1.0f )]
		private float		_value;

		public float
		value
		{
			get { return _value; }

			set { _value	= value; }
		}

		[SerializeField]
		private int		max		= 255;

		/// <summary>
		/// Starts at 10, outside the range the inspector allows, so the first Update with an
		/// inspector-set value always redraws.
		/// </summary>
		private float	recentValue	= 10.0f;
		private void
		Start()
		{
		}

		private void
		Update()
		{
			if(
				(bar == null) ||
				(label == null) )
			{
				// Returns before recentValue is updated, so the redraw still happens once both
				// references are assigned.
				return;
			}

			if( recentValue == _value )
			{
				return;
			}
			recentValue		= _value;

			bar.rectTransform.localScale
				= new Vector3( _value, 1.0f, 1.0f );

			// Rounds up: 0.2 × 255 = 51 shows "51", 0.5 × 255 = 127.5 shows "128".
			label.text	= Mathf.CeilToInt( _value * max ).ToString();
		}
	}
}
