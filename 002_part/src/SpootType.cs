public enum SpootType
{
}
