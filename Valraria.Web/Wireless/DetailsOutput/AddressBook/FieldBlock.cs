/*
 * The four block names that DisplayFieldBlock switches on; being consts, they can serve as case
 * labels.
 */
namespace Valraria.Wireless.DetailsOutput.AddressBook
{
    public class FieldBlock
    {
        public const string Phones = "Phones";
        public const string Emails = "Emails";
        public const string Address = "Address";
        public const string Website = "Website";
    }
}
