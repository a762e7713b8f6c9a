/*
 * Builds lookup keys from Name, so Name "Fire" gives "Name_Fire" and "Description_Fire".
 */
namespace data
{
    public class BaseParameter
    {
        public string Name;

        public string NameKey => "Name_" + Name;

        public string DescriptionKey => "Description_" + Name;
    }
}
