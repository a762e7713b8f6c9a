namespace data
{
    /// <summary>
    /// The speakers of the dialogues (Dialog_Term.Speaker). Each has its looks, one sprite for
    /// every DialogLook, at Ui/Look/&lt;name&gt;/&lt;look&gt;; a dialogue line can only name a
    /// speaker listed here.
    /// </summary>
    public static class Dialog_Path
    {
        public static readonly string[] CharacterNames =
        {
            "Sniper",
        };
    }
}
