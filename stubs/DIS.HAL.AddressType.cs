// Stands in for the fax server's address type enumeration (DIS.HAL), of which only the two types the code sends are used.
namespace DIS.HAL
{
    public enum AddressType
    {
        Fax = 2,
        Telephone = 9
    }
}
