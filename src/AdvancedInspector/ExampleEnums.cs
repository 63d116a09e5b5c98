/*
 * Sample enumerations. ByteEnum is stored in a byte and has no zero member. MyEnum uses the
 * separate bit values 1, 2, 4 and 8.
 */
namespace AdvancedInspector
{
    public enum ByteEnum : byte
    {
        One = 1,
        Two = 2,
        Three = 3,
    }

    public enum MyCollectionEnum
    {
        ZeroValue = 0,
        FirstValue = 1,
        SecondValue = 2,
        ThirdValue = 3,
        ForthValue = 4,
    }

    public enum MyEnum
    {
        FirstValue = 1,
        SecondValue = 2,
        ThirdValue = 4,
        ForthValue = 8,
    }
}
