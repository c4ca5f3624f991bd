/// <summary>
/// 建筑类别: the categories from QUCLType to WALLPAPERPLATE can be built upon.
/// </summary>
public enum BuildType
{
    QUCLType = 11,//地基
    WALLPAPERPLATE = 12,//墙板
}
