/// <summary>
/// Row pairing a face Id with an IconId; holds no logic.
/// </summary>
public class Face
{
    public int Id;
    public int IconId;
}
