/// <summary>
/// An enum with no named members, like ItemInStoreType.
/// </summary>
public enum SpootType
{
}
