using System.Collections.Generic;
using data;
using other;
using tower;
using ui;
using UnityEngine;

namespace game.manager
{
    /// <summary>
    /// The level's world-space UI: the towers' own UI hangs under its child "Tower_Ui_Panel".
    /// A tower takes a UI (made from RefrenceSO.GameUi_UpgradePanelObj) when it first needs one
    /// and gives it back when it goes; given-back ones are reused.
    /// </summary>
    public class GameWorldUiManager : Mono_Singleton<GameWorldUiManager>
    {
        public Transform Tower_Ui_Panel { get; private set; }

        private readonly Stack<BaseCharacterUi> characterUis = new Stack<BaseCharacterUi>();

        protected override void Init()
        {
            base.Init();
            Tower_Ui_Panel = transform.Find("Tower_Ui_Panel");
        }

        public BaseCharacterUi PopCharacterUi(BaseTower tower)
        {
            BaseCharacterUi characterUi = characterUis.Count > 0
                ? characterUis.Pop()
                : Instantiate(RefrenceSO.Instance.GameUi_UpgradePanelObj, Tower_Ui_Panel).GetComponent<BaseCharacterUi>();
            characterUi.gameObject.SetActive(true);
            characterUi.Init(tower);
            return characterUi;
        }

        public void PushCharacterUi(BaseCharacterUi characterUi)
        {
            characterUi.gameObject.SetActive(false);
            characterUis.Push(characterUi);
        }
    }
}
