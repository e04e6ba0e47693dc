/*
 * Builds a color from three sliders and shows it in a preview image, raising onValueChanged with
 * the color after each slider move.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace NorteRio
{
    public class ColorViewer : MonoBehaviour
    {
        [SerializeField]
        private Image colorPreview;

        [SerializeField]
        private Slider sliderR;

        [SerializeField]
        private Slider sliderG;

        [SerializeField]
        private Slider sliderB;

        [SerializeField]
        private OnValueChanged onValueChanged;

        /// <summary>
        /// Shared by all three listeners; each writes one channel, so alpha stays at 1 from white.
        /// </summary>
        private Color color = Color.white;

        [System.Serializable]
        public class OnValueChanged : UnityEvent<Color>
        {
        }

        private void Start()
        {
            // Listeners attach in Start; the preview keeps its own color until a slider first
            // changes.
            sliderR.onValueChanged.AddListener((value) =>
            {
                color.r = value;
                UpdateColor();
            });

            sliderG.onValueChanged.AddListener((value) =>
            {
                color.g = value;
                UpdateColor();
            });

            sliderB.onValueChanged.AddListener((value) =>
            {
                color.b = value;
                UpdateColor();
            });
        }

        private void UpdateColor()
        {
            colorPreview.color = color;
            onValueChanged.Invoke(color);
        }
    }
}
