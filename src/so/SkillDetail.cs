using System;
using Translator;

namespace so
{
    /// <summary>
    /// One level of a skill or one talent, with the numbers it gives. Its text is the translation
    /// of "Description_" plus the class name; a description puts its numbers between the pieces
    /// of that text cut at each '_'.
    /// </summary>
    [Serializable]
    public class SkillDetail
    {
        /// <summary>
        /// The translated text, null when the key has none.
        /// </summary>
        protected string translateText => TranslateTerm_So.GetTermTrans("Description_" + GetType().Name);

        protected string[] strings => translateText.Split('_');

        public virtual string Description => translateText;
    }
}
