/*
 * Holds one Dialog_List per DialogType and sorts incoming dialog terms into them by key.
 */
using cfg.dialog;
using data;
using UnityEngine;

namespace other
{
    [System.Serializable]
    public class Dialog_Dic
    {
        public SerializableDic<DialogType, Dialog_List> DialogsDic;
        
        public Dialog_Dic()
        {
            DialogsDic = new SerializableDic<DialogType, Dialog_List>();

            // Every enum value gets a list up front, so DialogsDic[type] in AddDialog always finds
            // one.
            foreach (DialogType type in System.Enum.GetValues(typeof(DialogType)))
            {
                DialogsDic.Add(type, new Dialog_List(type));
            }
        }

        public void AddDialog(Dialog_Term dialogTerm)
        {
            foreach (DialogType type in System.Enum.GetValues(typeof(DialogType)))
            {
                // This is a substring match: a key naming two types lands in both lists, and a key
                // naming none is dropped. Each added term is logged.
                if (dialogTerm.Key.Contains(type.ToString()))
                {
                    Debug.Log($"AddDialog {type} {dialogTerm.Key}");
                    DialogsDic[type].AddDialog(dialogTerm);
                }
            }
        }
    }
}
