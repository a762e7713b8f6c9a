/*
 * Short codes for six languages; cn is 0, so it is the default value.
 */
namespace Translator
{
    public enum Language
    {
        cn,
        en,
        ru,
        sp,
        ja,
        tw,
    }
}
