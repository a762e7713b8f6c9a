/*
 * Editor-and-runtime UI for rebinding gameplay input. OnValueChanged loads the GamePlay bindings
 * for controlSchemeType, lists their display paths in keyNames and selects the first, while
 * OnKeyChange selects a binding by ShowKey. RestRebind copies a binding into the texts and into
 * curbindingKey. DoRebing starts a rebinding whose callback, CloseMask, hides the mask and
 * refreshes the selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using so;
using UnityEngine.InputSystem.Utilities;


    /// <summary>
    /// ExecuteInEditMode makes OnEnable, and so the button wiring, run in the editor outside play
    /// mode as well.
    /// </summary>
    [ExecuteInEditMode] 
    public class TestRebingd : MonoBehaviour
    {
    
        public List<string> keyNames = new List<string>();
    
        public ControlSchemeType controlSchemeType;
        public string ShowKey;
        public ReadOnlyArray<BindingKey> bindingKeys;
        private BindingKey curbindingKey;
        [Header("Ui")]
        public  Text actionName;
        public Text bindingName;
        public  Button rebindButton;
        public  Button resetButton;
        public GameObject mask;
        public Text maskText;

        private void OnEnable()
        {
            // Removing each listener before adding it keeps one listener per button when the
            // component is enabled repeatedly.
            rebindButton.onClick.RemoveListener(DoRebing);
            rebindButton.onClick.AddListener(DoRebing);
            resetButton.onClick.RemoveListener(DoResetRebing);
            resetButton.onClick.AddListener(DoResetRebing);
            Debug.Log("OnEnable");
        }

        private void OnValueChanged(ControlSchemeType type)
        {
            bindingKeys = MyInputSetting.GetBindings(InputMapType.GamePlay, controlSchemeType);
        
            keyNames.Clear();
            foreach (var b in bindingKeys)
            {
                b.LoadBinding();
                keyNames.Add(b.showPath);
            }

            // Guards the empty case, where indexing bindingKeys[0] would fail.
            if (keyNames.Count > 0)
            {
                RestRebind(bindingKeys[0]);
            }
        }

        private void RestRebind(BindingKey bindingKey)
        {
            bindingKey.LoadBinding();
            ShowKey = bindingKey.showPath;
            actionName.text = bindingKey.action.name;
            bindingName.text = bindingKey.showPath;
            curbindingKey = bindingKey;
        }

        private void OnKeyChange()
        {
            foreach (var b in bindingKeys)
            {
                // The break makes the first binding with a matching path win, and with no match
                // the current selection stays.
                if (b.showPath == ShowKey)
                {
                    RestRebind(b);
                    break;
                }
            }

        }

        private void DoRebing()
        {
            Debug.Log("DoRebing");
            if (curbindingKey == null)
            {
                return;
            }
            mask.SetActive(true);
            // The action is disabled before the rebinding operation starts, and maskText shows the
            // binding's keyType while the mask is up.
            curbindingKey.action.Disable();
            maskText.text = curbindingKey.keyType;
            curbindingKey.RebindingOperation(CloseMask);

        }

        private void Clear()
        {
            // Deletes every PlayerPrefs key, not only saved bindings.
            PlayerPrefs.DeleteAll();
        }

        private void CloseMask()
        {
            mask.SetActive(false);
            RestRebind(curbindingKey);
        }

        private void DoResetRebing()
        {
        }
    }
