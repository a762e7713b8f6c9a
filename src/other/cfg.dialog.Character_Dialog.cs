/*
 * One dialog line copied from a Dialog_Term, with its look cast to DialogLook and its text
 * resolved through translation on each read.
 */
using cfg.dialog;
using data;
using Translator;

namespace other
{
    [System.Serializable]
    public class Character_Dialog
    {
        public string Key;
        
        public string Speaker;
        public DialogLook Look;

        public Translate_Term Content;
        
        public string translateText => TranslateTerm_So.GetTermTrans(Content.key);
        /// <summary>
        /// The speaker's name key is built from Speaker, e.g. Speaker "Guard" looks up
        /// "Name_Dialog_Guard".
        /// </summary>
        public string nameText => TranslateTerm_So.GetTermTrans($"Name_Dialog_{Speaker}");
        
        public Character_Dialog(Dialog_Term dialogTerm)
        {
            Key = dialogTerm.Key;
        
            Speaker = dialogTerm.Speaker;
            Look = (DialogLook)dialogTerm.Look;

            Content = new Translate_Term(dialogTerm.Content);
        }
    }
}
