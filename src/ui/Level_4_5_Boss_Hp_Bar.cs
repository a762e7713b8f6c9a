/*
 * A MonoBehaviour whose Start and Update are empty, so attaching it adds no behaviour.
 */
using DG.Tweening.Core.Easing;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using game.manager;
using Screen = data.Screen;

namespace ui
{
    public class Level_4_5_Boss_Hp_Bar : MonoBehaviour
    {
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            
        }
    }
}
