/*
 * Nests an enum of email parameter kinds, with NothingSelected fixed at zero.
 */
namespace Valraria.Dashboard.StaticClasses
{
    public class Email
    {
        public enum EmailParameterType
        {
            NothingSelected = 0,
            OneKey,
            BunchOfKeys,
            KeyAndEmail
        };
    }
}
