/// <summary>
/// One scripted step: timing, object, speech, movement, turning, look, music and gesture values,
/// all stored without validation.
/// </summary>
public class Drama
{
    public int Id;
    public int Step;
    public float BoTime;
    public int ObjType;//物体类型
    public string Name;
    public int NpcId;//出发任务的npc
    public int Speak;
    public float SpeakTime;
    public string Move;
    public float MSpeed;
    public string Turn;
    public float TSpeed;
    public string Look;
    public string Bgm;
    public string Ges;
}
