using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// A bar over a fixed list of values. Pressing on the bar and moving while pressed picks the
    /// step under the pointer (its position along the bar's width); the child "Fill" image shows
    /// the step and the child "Value" text the value with its suffix.
    /// </summary>
    public class DragProgressBar : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private Image fill;
        private TextMeshProUGUI valueText;

        private int[] steps;
        private int currentStep;
        private UnityAction<int> onChange;
        private string suffix;
        private bool isPress;

        private void Awake()
        {
            fill = transform.Find("Fill").GetComponent<Image>();
            valueText = transform.Find("Value").GetComponent<TextMeshProUGUI>();
        }

        /// <summary>
        /// onChange gets the index of each step the player picks.
        /// </summary>
        public void Init(int currentStep, int[] steps, UnityAction<int> onChange, string suffix)
        {
            this.steps = steps;
            this.onChange = onChange;
            this.suffix = suffix;
            Reset(currentStep);
        }

        /// <summary>
        /// Shows the step without calling onChange.
        /// </summary>
        public void Reset(int currentStep)
        {
            this.currentStep = currentStep;
            UpdateBar();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            isPress = true;
            SetByPointer(eventData.position);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            isPress = false;
        }

        private void Update()
        {
            if (isPress)
            {
                SetByPointer(Input.mousePosition);
            }
        }

        /// <summary>
        /// The bar's left edge picks the first step and its right edge the last; onChange runs only
        /// when the step changes.
        /// </summary>
        private void SetByPointer(Vector2 screenPosition)
        {
            Vector3[] corners = new Vector3[4];
            ((RectTransform)transform).GetWorldCorners(corners);
            float rate = Mathf.InverseLerp(corners[0].x, corners[2].x, screenPosition.x);
            int step = Mathf.RoundToInt(rate * (steps.Length - 1));
            if (step == currentStep) return;
            currentStep = step;
            UpdateBar();
            onChange?.Invoke(step);
        }

        private void UpdateBar()
        {
            fill.fillAmount = steps.Length > 1 ? (float)currentStep / (steps.Length - 1) : 1;
            valueText.text = steps[currentStep] + suffix;
        }
    }
}
