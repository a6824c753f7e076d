/// <summary>
/// シェアする場所
/// </summary>
public enum ShareLocation
{
    Title,
    Result,
    Clear,
    Miss,
}
