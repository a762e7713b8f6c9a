using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace ui
{
    /// <summary>
    /// The tower ring of GameUi_ChooseTower_Panel ("CurrentTower"): it grows in when shown,
    /// shrinks away and hides when hidden, and a cell whose tower the player cannot afford
    /// flashes red.
    /// </summary>
    public class ChooseFullTower_Panel_Anim : MonoBehaviour
    {
        private const float scaleTime = 0.2f;
        private const float redTime = 0.15f;

        private RectTransform ring;
        private Tween ringTween;

        private void Awake()
        {
            ring = transform.Find("CurrentTower") as RectTransform;
            ring.localScale = Vector3.zero;
            ring.gameObject.SetActive(false);
        }

        public void ShowCellAnim()
        {
            ringTween?.Kill();
            ring.gameObject.SetActive(true);
            ringTween = ring.DOScale(Vector3.one, scaleTime);
        }

        public void HideCellAnim()
        {
            ringTween?.Kill();
            ringTween = ring.DOScale(Vector3.zero, scaleTime).OnComplete(() => ring.gameObject.SetActive(false));
        }

        /// <summary>
        /// Cell index is 0 to 4, the ring's children 1 to 5.
        /// </summary>
        public void CellRed(int index)
        {
            Image icon = ring.GetChild(index + 1).Find("Icon").GetComponent<Image>();
            icon.DOColor(Color.red, redTime).OnComplete(() => icon.DOColor(Color.white, redTime));
        }
    }
}
