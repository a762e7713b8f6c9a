/*
 * All dialog lines of one DialogType, in the order they were added, with each term wrapped as a
 * Character_Dialog.
 */
using System.Collections.Generic;
using cfg.dialog;

namespace other
{
    [System.Serializable]
    public class Dialog_List
    {
        public DialogType Type;
        public List<Character_Dialog> Dialogs;
        
        public Dialog_List(DialogType ty)
        {
            Type = ty;
            Dialogs = new List<Character_Dialog>();
        }

        public void AddDialog(Dialog_Term dialogTerm)
        {
            Dialogs.Add(new Character_Dialog(dialogTerm));
        }
        
        public void Clear()
        {
            Dialogs.Clear();
        }
    }
}
