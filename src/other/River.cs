/*
 * Floats items down a river along the positions of the PathPoint children, with CurveMove handed
 * to LoopDelayExecute at a loopTime of 100. Each run shows saer at most once, chosen by the random
 * roll or after garbage has run twice, and otherwise shows garbage and counts the run.
 */
using tool;
using UnityEngine;

namespace other
{
    public class River : MonoBehaviour
    {
        [SerializeField] float speed = 0.5f;
        [SerializeField] RiverClickItem garbage;
        [SerializeField] RiverClickItem cattail;
        [SerializeField] RiverClickItem saer; // 点击掉落

        bool saerClicked;
        bool cattailClicked;
        float loopTime = 100f;

        Vector3[] curvePoints;
        bool clicked;

        int garbageTimes;

        void Awake()
        {
            saerClicked = false;
            cattailClicked = false;

            Transform leftPoints = transform.Find("PathPoint");
            curvePoints = new Vector3[leftPoints.childCount];
            for (int i = 0; i < leftPoints.childCount; i++)
            {
                curvePoints[i] = leftPoints.GetChild(i).position;
            }

            this.LoopDelayExecute(loopTime, CurveMove);
        }

        void CurveMove()
        {
            int random = Random.Range(0, 20);
            // saerClicked is set when saer is shown, not when it is clicked, so every later run
            // goes to garbage. For example, rolls of 15, 12 and 18 give garbage, garbage, then
            // saer, because garbageTimes has reached 2.
            if (!saerClicked && (random < 10 || garbageTimes >= 2))
            {
                // 随机50% 掉落一颗石头，或者触发两次垃圾后，掉落一颗石头
                saer.Show(speed, curvePoints);
                saerClicked = true;
            }
            else
            {
                garbageTimes++;
                garbage.Show(speed, curvePoints);
            }
        }
    }
}
