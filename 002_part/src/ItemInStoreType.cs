public enum ItemInStoreType
{
}
