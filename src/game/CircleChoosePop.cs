/*
 * Places count copies of the button template evenly on a circle of the given radius, parents them
 * to this object and then hides it. Every frame after that, Update puts the copies back on the
 * same circle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace game
{
	public class CircleChoosePop : MonoBehaviour
	{
		public GameObject       button;
		public float            radius;
		public int              count;
		private float           startAngle = 58.12f;
		private List<GameObject> buttons;

		public void Start()
		{
			startAngle = count > 2 ? 58.12f : 0;
			buttons    = new List<GameObject>();
			// Angles are in radians, so with count 4 eachAngle is π/2 and the buttons sit a
			// quarter turn apart, starting at startAngle.
			float eachAngle = 2 * Mathf.PI / count;
			float angle     = startAngle;
			for (int i = 0; i < count; i++)
			{
				//沿着圆的边界
				Vector2 pos     = (transform as RectTransform).anchoredPosition + new Vector2(radius * Mathf.Cos(angle), radius * Mathf.Sin(angle));
				var     v       = Instantiate(button);
				angle          = angle + eachAngle;
				var child_rect = (v.transform) as RectTransform;
				// Passing false keeps local layout, so the anchoredPosition set below is taken
				// relative to this object.
				child_rect.SetParent(transform, false);
				child_rect.gameObject.SetActive(true);
				child_rect.anchoredPosition = pos;
				buttons.Add(v);
			}

			gameObject.SetActive(false);
		}

		private void Update()
		{
			float eachAngle = 2 * Mathf.PI / count;
			float angle     = startAngle;
			for (int i = 0; i < count; i++)
			{
				Vector2 pos = (transform as RectTransform).anchoredPosition + new Vector2(radius * Mathf.Cos(angle), radius * Mathf.Sin(angle));
				(buttons[i].transform as RectTransform).anchoredPosition = pos;
				angle                                                    = angle + eachAngle;
			}
		}
	}
}
