/// <summary>
/// Output range Min to Max for the object ObjectId on floor SceneryId. SceneryId is a string, not
/// an int.
/// </summary>
public class Scenery
{
    public int ObjectId; //对应NPCID
    public string SceneryId;//对应的地板ID  见地板表
    public int Max;//对应产出量上限
    public int Min;//对应产出量下限
}
