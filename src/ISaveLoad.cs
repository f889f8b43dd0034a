/// <summary>
/// Declares no members, so implementers need supply nothing.
/// </summary>
public interface ISaveLoad
{
}
