/// <summary>
/// Has no named members; values come only from casting integers.
/// </summary>
public enum ItemInStoreType
{
}
