/// <summary>
/// Record pairing an integer Id with an integer NameTX value.
/// </summary>
public class AbiType
{
    public int Id;
    public int NameTX;
}
