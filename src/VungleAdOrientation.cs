/// <summary>
/// Names two ad orientation modes; AutoRotate is 0, so it is the default value.
/// </summary>
public enum VungleAdOrientation
{
    AutoRotate,

    MatchVideo
}
